using System.Collections.Generic;


using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LibRadioControls.Interference
{
public partial class InterferenceReportExistingOverview : XtraReport
{
	public InterferenceReportExistingOverview()
	{
		this.Initialize();
	}

	public InterferenceReportExistingOverview(List<TwoInterferingRadios> a_DataSource)
	{
		this.Initialize();
		// Must follow Initialize, which gives the designer's binding source only the row type.
		this.m_BindingSource.DataSource = a_DataSource;
	}
}
}
