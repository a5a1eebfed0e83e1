/*
 * Holds the settings for a two-color linear gradient, namely two colors and an angle, and turns
 * them into a LinearGradientBrush over a caller-supplied rectangle. BrushPlus keeps an instance as
 * its style-specific object when its style is Gradient and reads Color1, Color2 and GradientAngle
 * from it. Instances copy themselves through the copy constructor and round-trip through
 * ISerializable under keys named after the fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;

using LibCore ;
using LibControls.ColorSelector ;

namespace LibControls
{
	[Serializable]
	[TypeConverter(typeof(LibCore.PropertyGridSorter))]
	public class GradientBrushPlus : ICloneable,ISerializable
	{
		public const int						c_Schema				= 1 ;

		/// <summary>
		/// Defaults are light and dark gray at alpha 50 of 255, so a fresh gradient is mostly
		/// transparent; angle 0 runs the gradient from left to right.
		/// </summary>
		private			Color					m_Color1				= Color.FromArgb(50, Color.LightGray) ;
		private			Color					m_Color2				= Color.FromArgb(50, Color.DarkGray) ;
		private			float					m_GradientAngle			= 0 ;

		#region Public Properties

		[Category("Brush Properties"), Browsable(true)]
		[DisplayName("Color 1"), Description("Color 1"), PropertyGridOrder(0)]
		[LibCore.UIEditorAttribute("LibControls.ColorSelector.ColorSelectorControl","Color Selector",true,"LibControls.ColorSelector.ColorSelectorControl.PaintValue")]
		[Editor(typeof(LibControls.UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Color							Color1
		{
			get
			{
				return m_Color1 ;	
			}
			set
			{
				m_Color1 = value ;
			}
		}

		[Category("Brush Properties"), Browsable(true)]
		[DisplayName("Color 2"), Description("Color 2"), PropertyGridOrder(1)]
		[LibCore.UIEditorAttribute("LibControls.ColorSelector.ColorSelectorControl","Color Selector",true,"LibControls.ColorSelector.ColorSelectorControl.PaintValue")]
		[Editor(typeof(LibControls.UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Color							Color2
		{
			get
			{
				return m_Color2 ;	
			}
			set
			{
				m_Color2 = value ;
			}
		}

		[Category("Brush Properties"), Browsable(true)]
		[DisplayName("Gradient Angle"), Description("Gradient Angle"), PropertyGridOrder(2)]
		public float							GradientAngle
		{
			get
			{
				return m_GradientAngle ;	
			}
			set
			{
				// No range check is made: the value goes straight to LinearGradientBrush as
				// degrees clockwise from the x-axis, so 90 runs the gradient top to bottom.
				m_GradientAngle = value ;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Keeps the field defaults; BrushPlus creates one this way when its style is switched to
		/// Gradient.
		/// </summary>
		public																GradientBrushPlus
		()
		{
		}

		public																GradientBrushPlus		
		(
			Color															a_Color1,
			Color															a_Color2,
			float															a_GradientAngle
		)
		{
			m_Color1						= a_Color1 ;
			m_Color2						= a_Color2 ;
			m_GradientAngle					= a_GradientAngle ;
		}

		public																GradientBrushPlus				
		(
			GradientBrushPlus												rhs
		)
		{
			m_Color1						= rhs.m_Color1 ;
			m_Color2						= rhs.m_Color2 ;
			m_GradientAngle					= rhs.m_GradientAngle ;
		}

		#endregion

		#region ICloneable implementation

		object															ICloneable.Clone
		()
		{
			return Clone() ;
		}

		#endregion

		#region Clone

		public																GradientBrushPlus					
		Clone()
		{
			GradientBrushPlus												ret ;

			ret = new GradientBrushPlus(this) ;

			return ret ;
		}
		#endregion

		#region CreateBrush

		public																Brush					
		CreateBrush																		
		(		
			Rectangle														a_Rectangle
		) 
		{
			// The caller owns and must dispose the brush. A rectangle with zero width or height
			// makes the LinearGradientBrush constructor throw.
			return new LinearGradientBrush(a_Rectangle, m_Color1, m_Color2, m_GradientAngle) ;
		}
		#endregion

		#region Serialization

		protected											GradientBrushPlus		
		(
			SerializationInfo												info, 
			StreamingContext												context
		) 
		{
			// Keys must match those written by GetObjectData below; a missing key makes the
			// SerializationInfo getters throw.
			int																schema		= info.GetInt32("c_Schema") ;

			m_Color1						= (Color)						info.GetValue("m_Color1",				typeof(Color)) ;
			m_Color2						= (Color)						info.GetValue("m_Color2",				typeof(Color)) ;
			m_GradientAngle					= (float)						info.GetValue("m_GradientAngle",		typeof(float)) ;
		}

		[SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter=true )]
		public virtual void													GetObjectData
		(
			SerializationInfo												info,
			StreamingContext												context
		)
		{
			info.AddValue("c_Schema",										c_Schema) ;
			info.AddValue("m_Color1",										m_Color1) ;
			info.AddValue("m_Color2",										m_Color2) ;
			info.AddValue("m_GradientAngle",								m_GradientAngle) ;
		}
		#endregion

		#region ToString

		public override string												ToString()
		{
			// Fixed text, so a BrushPlus built with the gradient constructor gets the Name
			// "Gradient Brush".
			return "Gradient Brush" ;
		}
		#endregion
	}
}
