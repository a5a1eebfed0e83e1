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
            // Replaces the designer's binding source; bound fields must exist on
            // TwoInterferingRadios.
            DataSource = a_DataSource;
        }
    }
}
