using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace LibRadioControls.Interference
{
    public partial class DHAATReportMap : XtraReport
    {
        /// <summary>
        /// Prints one Detail band per list item: proposed radio table plus footprint image.
        /// </summary>
        public DHAATReportMap(List<TwoInterferingRadios> a_DataSource)
        {
            Initialize();
            // Gives the designer's binding source its rows; bound fields must exist on
            // TwoInterferingRadios.
            m_BindingSource.DataSource = a_DataSource;
        }
    }
}
