/*
 * Attribute that carries grid column settings. Applied to a struct, property or field, it builds
 * one GridColumnDescriptor from its fifteen constructor arguments and exposes it through the
 * GridColumnDescriptor property for code that reads the attribute.
 */
using System;

namespace LibControls.Grids
{
	[Serializable]
	[AttributeUsage( AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Field )]
	public class GridColumnBindingAttribute : Attribute
	{
		private GridColumnDescriptor	m_GridColumnDescriptor	= null ;

		public GridColumnDescriptor		GridColumnDescriptor
		{
			get
			{
				return m_GridColumnDescriptor ;
			}
			set
			{
				m_GridColumnDescriptor = value ;
			}
		}

		/// <summary>
		/// Every argument passes unchanged, in the same order, to the GridColumnDescriptor
		/// constructor; no value, such as the widths or the format string, is checked here.
		/// </summary>
		public GridColumnBindingAttribute	(	bool					a_Enabled,
												bool					a_DisplayByDefault, 
												bool					a_AllowSort,
												GridColumnPosition		a_GridColumnPosition,
												string					a_Class, 
												string					a_Group,
												int						a_GroupIndex,
												string					a_ColumnName,
												string					a_ColumnAbbreviation,
												string					a_ColumnDescription, 
												int						a_MinWidth,
												int						a_DefaultWidth,
												string					a_DisplayFormat,
												GridColumnAlignment		a_GridColumnAlignment,
												string					a_EditorFullTypeName
											) 
		{
			m_GridColumnDescriptor	= new GridColumnDescriptor	(	
																	a_Enabled,
																	a_DisplayByDefault, 
																	a_AllowSort, 
																	a_GridColumnPosition,
																	a_Class, 
																	a_Group,
																	a_GroupIndex,
																	a_ColumnName,
																	a_ColumnAbbreviation,
																	a_ColumnDescription, 
																	a_MinWidth,
																	a_DefaultWidth,
																	a_DisplayFormat,
																	a_GridColumnAlignment,
																	a_EditorFullTypeName
																) ;
		}
	}
}
