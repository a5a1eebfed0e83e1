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
		// Must follow Initialize, which binds the report to the designer's binding source and
		// would overwrite this list.
		this.DataSource = a_DataSource;
	}
}
}
