/*
 * Implementers print using a font and map printing settings, and return a list of printing-system
 * links.
 */
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using System.Drawing;

namespace LibControls.Interfaces {
    public interface IMapPrintable {
        List<Link> Print(Font LinkNames, Printing.MapPrintingSettings Settings); // returns List of dynamic links. 
    }
}
