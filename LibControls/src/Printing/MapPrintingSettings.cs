/*
 * Holds colors, a font, page margins and three on/off flags for map printing; the constructor sets
 * all four margins to 25 and leaves colors empty, TextFont null and the flags false.
 */
using System;
using System.Drawing;

namespace LibControls.Printing {
  public class MapPrintingSettings {

    public Color AltColor;
    public Color ValueColor;
    public Color FieldColor;
    public Font TextFont = null;
    public Int32 LeftMargin;
    public Int32 RightMargin;
    public Int32 BottomMargin;
    public Int32 TopMargin;

    public Boolean Matrices;
    public Boolean Propagation;
    public Boolean Contour;

    public MapPrintingSettings()
    {
      LeftMargin = 25;
      RightMargin = 25;
      BottomMargin = 25;
      TopMargin = 25;
    }
  }
}
