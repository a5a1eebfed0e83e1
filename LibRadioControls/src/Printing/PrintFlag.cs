/*
 * Print modes: show a report dialog, which is the default zero value, or show no dialog.
 */
using System.Xml.Serialization;

namespace LibRadioControls.Printing
{
    public enum PrintFlag : int
    {
        ReportDialog = 0,
        NoDialog = 1
    }
}
