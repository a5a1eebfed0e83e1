/*
 * Edits a GeoMatrixF in a DynamicGrid and exports it as text. Setting EditObject binds the matrix
 * to the grid. The grid reads cells and captions through the callbacks wired in the constructor
 * and writes edits back through SetData. Columns follow X coordinates as longitude and rows follow
 * Y coordinates as latitude. The Save menu exports every cell and stores the chosen path as the
 * next default.
 */
using System;
using System.Windows.Forms;

using DevExpress.Utils;

using LibCore.Helpers;
using LibInterfaces;
using LibCore.Geo;
using LibPointCollections.Geo;
using LibControls.Grids;

#pragma warning disable 618

namespace LibControls.Editors {
  public partial class GeoMatrixEditor : DevExpress.XtraEditors.XtraUserControl, IObjectEditor {

    /// <summary>
    /// Null until EditObject receives a GeoMatrixF; every grid callback and caption method
    /// dereferences it.
    /// </summary>
    private GeoMatrixF m_Matrix;
    private DynamicGrid m_Grid;

    public GeoMatrixEditor() {
      InitializeComponent();

      // The grid gets cell values and captions only through these handlers.
      m_Grid = new DynamicGrid();
      m_Grid.SetData += new DynamicGrid.SetDataDelegate(m_Grid_SetData);
      m_Grid.GetData += new DynamicGrid.GetDataDelegate(m_Grid_GetData);
      m_Grid.GetColumnCaption += new DynamicGrid.GetColumnCaptionDelegate(m_Grid_GetColumnCaption);
      m_Grid.GetRowCaption += new DynamicGrid.GetRowCaptionDelegate(m_Grid_GetRowCaption);
      m_Grid.Dock = DockStyle.Fill;
      m_Grid.GoToCenter = true;
      
      this.Controls.Add(m_Grid);
    }

    /// <summary>
    /// Latitude comes from the row's Y coordinate, with longitude set to 0; the line break in the
    /// format gives a two-line caption.
    /// </summary>
    private string m_Grid_GetRowCaption(Int32 row) {
      Double l_Lat = m_Matrix.CoordinateSystem.GetYCoordinate(row);
      Double l_Lon = 0;
      LatLon l_LatLon = new LatLon(l_Lat, l_Lon);
      string s = l_LatLon.ToString("ddLat mmLat\nssLat DLat");
      return s;
    }
    /// <summary>
    /// The export passes a format without the line break, so each record stays on one line.
    /// </summary>
    private string m_Grid_GetRowCaption(Int32 row, String a_FormatString) {
      Double l_Lat = m_Matrix.CoordinateSystem.GetYCoordinate(row);
      Double l_Lon = 0;
      LatLon l_LatLon = new LatLon(l_Lat, l_Lon);
      string s = l_LatLon.ToString(a_FormatString);
      return s;
    }

    /// <summary>
    /// Longitude comes from the column's X coordinate and is paired with a fixed latitude of -42.
    /// </summary>
    private string m_Grid_GetColumnCaption(Int32 column) {
      Double l_Lat = -42;
      Double l_Lon = m_Matrix.CoordinateSystem.GetXCoordinate(column);
      LatLon l_LatLon = new LatLon(l_Lat, l_Lon);
      string s = l_LatLon.ToString("ddLon mmLon ssLon DLon");
      return s;
    }
    private string m_Grid_GetColumnCaption(Int32 column, String a_FormatString) {
      Double l_Lat = -42;
      Double l_Lon = m_Matrix.CoordinateSystem.GetXCoordinate(column);
      LatLon l_LatLon = new LatLon(l_Lat, l_Lon);
      string s = l_LatLon.ToString(a_FormatString);
      return s;
    }

    /// <summary>
    /// Indexes the matrix as [column, row] and returns the Single boxed; the export casts it back
    /// to Single.
    /// </summary>
    object m_Grid_GetData(int column, int row) {
      Single l_Value = m_Matrix.Matrix[column, row];
      return l_Value;
    }

    /// <summary>
    /// Only a boxed Single is written; any other value, null included, leaves the cell unchanged.
    /// </summary>
    void m_Grid_SetData(int column, int row, object value) {
      if (value is Single) {
        Single l_Value = (Single)value;
        m_Matrix.Matrix[column, row] = l_Value;
      }
    }

    // =================================================
    public object EditObject {
      get {
        return m_Matrix;
      }
      set {
        // A value of any other type, null included, empties the editor; after that the grid
        // callbacks need a matrix that is not null.
        if (value is GeoMatrixF) {
          m_Matrix = value as GeoMatrixF;
          // The grid is pointed at m_Matrix.Matrix before DataAvailable is switched on and the
          // view is refreshed.
          m_Grid.DataSource = m_Matrix.Matrix;
          m_Grid.DataAvailable = true;
          m_Grid.Refresh();
        } else {
          m_Grid.DataAvailable = false;
          m_Matrix = null;
          LibCore.Log.Error("The DataSource is not of type GeoMatrixF");
        }
      }
    }


#region "MenuFileSave"

    /// <summary>
    /// Writes "lat|lon|value" lines with longitude in the outer loop: 2 longitude points by 3
    /// latitude points give 6 lines, and the first 3 share column 0's caption. An existing file is
    /// overwritten. If no matrix is loaded or the dialog is cancelled, nothing is written.
    /// </summary>
    private void m_SaveMatrixData_MenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      GeoMatrixF l_Matrix = m_Matrix;
      if (l_Matrix == null) return;

      Int32 l_NumLatPoints = l_Matrix.NumLatPoints;
      Int32 l_NumLonPoints = l_Matrix.NumLonPoints;

      Int32 c; Int32 r;

      String l_fileName;

      l_fileName = GetSaveFileName();
      if (l_fileName == null) return;

      {
        System.IO.TextWriter l_textWriter = new System.IO.StreamWriter(l_fileName, false);
        if (l_textWriter != null) {
          for (c = 0; c < l_NumLonPoints; c++) {
            String l_LonCaption = m_Grid_GetColumnCaption(c, "ddLon mmLon ssLon DLon");
            for (r = 0; r < l_NumLatPoints; r++) {
              String l_LatCaption = m_Grid_GetRowCaption(r, "ddLat mmLat ssLat DLat");

              Single l_value = (Single)m_Grid_GetData(c, r);
              String l_text = String.Format("{0}|{1}|{2}", l_LatCaption, l_LonCaption, l_value.ToString());

              l_textWriter.WriteLine(l_text);
            }
          }
          l_textWriter.Flush();
          l_textWriter.Close();

          // Saved only after the file is closed, so GetSaveFileName offers this path next time.
          LibCore.AppSettings.Set(LibCore.AppSettingsTypeEnum.User, "GeoMatrixEditor.LastMatrixDataFileName", l_fileName);
        }
      }
    }

    /// <summary>
    /// Returns null when the dialog result is null or empty, and the caller treats that as a
    /// cancel.
    /// </summary>
    private string GetSaveFileName() {
      string l_DefaultFileName = LibCore.AppSettings.Get("GeoMatrixEditor.LastMatrixDataFileName", String.Empty);
      // On first use the default is "*.txt" in the "SolraLia" folder under My Documents.
      if (String.IsNullOrEmpty(l_DefaultFileName)) {
        string l_MyDocumentsSubFolder = FileHelper.GetMyDocumentsSubFolder("SolraLia");
        l_DefaultFileName = FileHelper.FullFileName(l_MyDocumentsSubFolder, "*.txt");
      }
      const string l_DefaultExt = "txt";
      const string l_FilterText = "Plain Text (Matrix Data)";
      string l_Filter = "(" + l_FilterText + " File *." + l_DefaultExt + ")|*." + l_DefaultExt + "|(All Files *.*)|*.*";
      string l_title = "Save Matrix Data As...";

      string l_File = FileHelper.SelectFileName_Save(l_DefaultFileName, l_title, l_DefaultExt, l_Filter);
      if (String.IsNullOrEmpty(l_File)) {
        return null;
      } else {
        return l_File;
      }
    } 

#endregion
  }
}
