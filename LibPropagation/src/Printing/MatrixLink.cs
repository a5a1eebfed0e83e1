/*
 * For each enabled radio in the analyzed study, prints a nested group that lists the name and
 * model name of each enabled propagation matrix. It then lets the base grid link add its own
 * detail.
 */
using System.Collections.Generic;
using System.Drawing;

using LibCore;
using LibRadioEngineering;
using LibCore.Data;
using LibRadioEngineering.Interfaces;
using LibRasterEngine;
using LibControls.Printing;

using DevExpress.XtraPrinting;

namespace LibPropagation.Printing
{
	//==========================================================================
	public class MatrixLink : GridPrintLink
	{
		MacroPropagationStudy m_Study = null;
		public MatrixLink(MacroPropagationStudy Study, MapPrintingSettings Options)
			: base(Options)
		{
			m_Study = Study;
		}

		//==========================================================================
		protected override void CreateDetail(BrickGraphics graph)
		{
			Dictionary<object, object> cbAddRadioGroup = m_Study.PropagationStudy_Analyzed.RadioPropagationCollection;
			graph.Font = ScaleFont;
			// A single space measured in the scale font sets the character width and height before
			// any PrintInfo call.
			SizeF _approx = graph.MeasureString(" ");
			StringWidth = _approx.Width;
			StringHeight = _approx.Height;

			foreach (KeyValuePair<object, object> entry in cbAddRadioGroup)
			{
				SingleRadioPropagation radioProp = entry.Value as SingleRadioPropagation;
				if (radioProp != null)
				{
					if (radioProp.Enabled)
					{
						// Each BeginPrintInfo has a matching EndPrintInfo: one outer pair per
						// enabled radio and one inner pair per enabled matrix; null matrices and
						// non-radio entries are skipped.
						BeginPrintInfo();
						foreach (PropagationMatrix item in radioProp.PropagationMatricesCollection.CollectionList)
						{
							if (item != null)
							{
								if (item.Enabled)
								{
									BeginPrintInfo();
									PrintInfo(graph, "Name", item.Name);
									PrintInfo(graph, "Model Name", item.PropagationMatrixDescriptor.PropagationModelProperties.Name);
									EndPrintInfo();
								}
							}
						}
						EndPrintInfo();
					}
				}
			}
			base.CreateDetail(graph);
		}
		//==========================================================================
	}
}
