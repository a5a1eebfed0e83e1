/*
 * Edits one AntennaPattern in a user control. The make and model combos pick a pattern from
 * AntennaPatternManager, the toolbar creates, opens or saves one, and the binding source ties the
 * azimuth and downtilt editors to this control's own properties. Every load path ends by assigning
 * EditObject, which syncs the combos, both graphs and the rotation properties. Changing the Make
 * combo refills the Model list, and changing the Model combo loads a pattern unless
 * m_DoNotProcessModelTextChanged is set. The horizontal and vertical graphs are single controls
 * that move between the preview panels and their own tab pages.
 */
namespace LibRadioControls.Editors
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;

  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraTab;
  
  using LibControls;
  using LibCore;
  using LibCore.Helpers;
  using LibCore.Units;
  using LibRadioEngineering;
  using LibRadioEngineering.Antenna;
  using LibRadioEngineering.Interfaces;

  public partial class AntennaPatternEditor : XtraUserControl, IObjectEditor
  {
    #region Variables
    private const string c_HPatternPage = "HPatternPage";
    private const string c_VPatternPage = "VPatternPage";
    private const string c_PreviewPage = "PreviewPage";
    private AntennaPattern m_AntennaPattern;
    private string m_Make;
    private string m_Model;
    /// <summary>
    /// Set around code changes to the Model combo so its TextChanged handler does not call
    /// LoadAntennaPattern, which would replace the pattern being assigned.
    /// </summary>
    private bool m_DoNotProcessModelTextChanged;
    /// <summary>
    /// Backing values for the bound properties; each setter compares against these so an unchanged
    /// value causes no redraw.
    /// </summary>
    private double m_Azimuth;
    private double m_ElectricalDowntilt;
    private double m_MechanicalDowntilt;
    private IRadio m_AntennaRadio;
    #endregion

    #region Public Properties
    public string AntennaMake
    {
      get { return m_Make; }
      set
      {
        // Writing m_Make here also makes PopulateModelList ignore a later Make text equal to it,
        // so the model list is not refilled for that make.
        m_Make = value;
      }
    }

    public string AntennaModel
    {
      get { return m_Model; }
      set
      {
        m_Model = value;
      }
    }

    public double Azimuth
    {
      get { return m_Azimuth; }
      set
      {
        // Only a changed value reaches the pattern; an equal value leaves HPatternRotation and the
        // graph untouched.
        if (m_Azimuth != value)
        {
          m_Azimuth = value;
          m_AntennaPattern.HPatternRotation = m_Azimuth;
          m_HPatternGraph.SetAntennPattern(m_AntennaPattern,
            AntennaPatternType.Horizantal);
        }
      }
    }

    public double ElectricalDowntilt
    {
      get { return m_ElectricalDowntilt; }
      set
      {
        if (m_ElectricalDowntilt != value)
        {
          m_ElectricalDowntilt = value;
          // The vertical rotation is the sum of both tilts, e.g. electrical 2 and mechanical 4
          // give VPatternRotation 6.
          m_AntennaPattern.VPatternRotation = m_ElectricalDowntilt + MechanicalDowntilt;
          m_VPatternGraph.SetAntennPattern(m_AntennaPattern,
            AntennaPatternType.Vertical);
        }
      }
    }

    public double MechanicalDowntilt
    {
      get { return m_MechanicalDowntilt; }
      set
      {
        if (m_MechanicalDowntilt != value)
        {
          m_MechanicalDowntilt = value;
          // Mechanical tilt is also kept alone in MPatternRotation, which EditObject reads back;
          // electrical tilt is never read back from the pattern.
          m_AntennaPattern.MPatternRotation = m_MechanicalDowntilt;

          m_AntennaPattern.VPatternRotation =
            m_MechanicalDowntilt + ElectricalDowntilt;

          m_VPatternGraph.SetAntennPattern(m_AntennaPattern,
            AntennaPatternType.Vertical);
        }
      }
    }
    #endregion

    #region Constructors
    public AntennaPatternEditor()
    {
      InitializeComponent();
      Initialize();
    }
    #endregion

    #region Private Methods
    private void Initialize()
    {
      List<string> m_Makes = AntennaPatternManager.Instance.GetAntennaPatternManufacturers();
      m_ComboBox_Make.Properties.Items.AddRange(m_Makes.ToArray());

      // The designer bound to the type only; pointing the source at this instance makes the text
      // edits and track bars read and write Azimuth, ElectricalDowntilt and MechanicalDowntilt.
      m_AntennaPatternEditorBindingSource.DataSource = this;

      // Places the shared graphs for the page selected at start-up; the designer selects the
      // Preview page, so they begin in the preview panels.
      InitializePage(m_TabControl.SelectedTabPage);
    }

    public object EditObject
    {
      get { return m_AntennaPattern; }
      set
      {
        // Anything that is not an AntennaPattern becomes null and leaves the controls as they
        // were.
        m_AntennaPattern = value as AntennaPattern;

        if (m_AntennaPattern == null)
          return;

        // Setting the Make text runs PopulateModelList, whose ClearModelList empties the Model
        // text; LoadAntennaPattern then stops on the empty model.
        m_ComboBox_Make.Text = (m_AntennaPattern.Make);
        // The flag stops this Model text from loading a manager pattern over the one being
        // assigned.
        m_DoNotProcessModelTextChanged = true;
        m_ComboBox_Model.Text = (m_AntennaPattern.Model);
        m_DoNotProcessModelTextChanged = false;

        // Drawn before MechanicalDowntilt is set, because that setter redraws only when the value
        // differs.
        m_VPatternGraph.SetAntennPattern(m_AntennaPattern,
          AntennaPatternType.Vertical);

        MechanicalDowntilt = (double)m_AntennaPattern.MPatternRotation;

        m_HPatternGraph.SetAntennPattern(m_AntennaPattern,
          AntennaPatternType.Horizantal);

        // As with the tilt, the horizontal graph is drawn first, so a pattern whose rotation
        // matches the current field still shows. The rotation is what the Azimuth setter writes.
        Azimuth = (double)m_AntennaPattern.HPatternRotation;
        m_Text_Azimuth.EditValue = Azimuth.ToString();
        m_Text_Azimuth.Refresh();
      }
    }

    private void m_TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
      InitializePage(e.Page);
    }

    private void InitializePage(XtraTabPage a_Page)
    {
      this.SuspendLayout();
      // Adding a control to another container removes it from its old parent, so the same two
      // graphs move between the preview panels and their tab pages.
      if (a_Page == m_HPatternGraphTabPage)
      {
        m_HPatternGraphTabPage.Controls.Add(m_HPatternGraph);
      }
      else if (a_Page == m_VPatternGraphTabPage)
      {
        m_VPatternGraphTabPage.Controls.Add(m_VPatternGraph);
      }
      else if (a_Page == m_PreviewPage)
      {
        m_HPreviewGraphPanel.Controls.Add(m_HPatternGraph);
        m_VPreviewGraphPanel.Controls.Add(m_VPatternGraph);
      }
      this.ResumeLayout(true);
    }

    private void m_ComboBox_Make_TextChanged(object sender, System.EventArgs e)
    {
      PopulateModelList(m_ComboBox_Make.Text);
    }

    private void m_ComboBox_Model_TextChanged(object sender, EventArgs e)
    {
      if (m_DoNotProcessModelTextChanged)
        return;

      LoadAntennaPattern();
    }

    private void ClearModelList()
    {
      // Items are cleared with the flag set; the flag is dropped before Text is emptied, so that
      // change runs LoadAntennaPattern, which returns at once on the empty model.
      m_DoNotProcessModelTextChanged = true;
      m_ComboBox_Model.Properties.Items.Clear();
      m_DoNotProcessModelTextChanged = false;
      m_ComboBox_Model.Text = string.Empty;
    }

    private void PopulateModelList(string a_Make)
    {
      // A repeated text for the current make keeps the existing list; m_Make is updated only after
      // the list is refilled.
      if (a_Make == m_Make)
        return;

      ClearModelList();

      List<string> m_Models = AntennaPatternManager.Instance.GetAntennaPatternModels(a_Make);

      // A null or empty result leaves the Model list empty.
      if ((m_Models != null) && (m_Models.Count > 0))
        m_ComboBox_Model.Properties.Items.AddRange(m_Models.ToArray());

      m_Make = a_Make;
    }

    private void LoadAntennaPattern()
    {
      // Nothing loads from the combos until some pattern has been assigned through EditObject.
      if (m_AntennaPattern == null)
        return;

      if (string.IsNullOrEmpty(m_Make))
        return;

      // This local hides the field; the field is written only after all the checks pass.
      string m_Model = m_ComboBox_Model.Text;
      if (string.IsNullOrEmpty(m_Model))
        return;

      // Picking the make and model the current pattern already has does not reload it.
      if ((!string.IsNullOrEmpty(m_AntennaPattern.Make)) && (!string.IsNullOrEmpty(m_AntennaPattern.Model)) &&
        (m_AntennaPattern.Make == m_Make) && (m_AntennaPattern.Model == m_Model))
      {
        return;
      }

      this.m_Model = m_Model;

      EditObject = AntennaPatternManager.Instance.GetAntennaPattern(m_Make, m_Model);

      m_Text_Azimuth.EditValue = m_AntennaPattern.Azimuth.ToString();
      m_TrackBar_Azimuth.Refresh();
    }

    private void m_TrackBar_Azimuth_EditValueChanged(object sender, EventArgs e)
    {
      if (m_AntennaPattern == null)
        return;

      // Convert.ToString turns a null EditValue into an empty string, which maps to 0; a track bar
      // value of 45 becomes "45" and then 45.0. This writes the pattern's Azimuth, while the bound
      // Azimuth property writes HPatternRotation.
      string s = Convert.ToString(m_TrackBar_Azimuth.EditValue);
      if ((s != null) && (s != String.Empty))
        m_AntennaPattern.Azimuth = Convert.ToDouble(s.Trim());
      else
        m_AntennaPattern.Azimuth = 0.0;

      m_Text_Azimuth.Refresh();
    }
    #endregion

    private void m_AntennaPatternEditorBindingSource_CurrentChanged(object sender, EventArgs e)
    {

    }

    private void mnuButtonCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
    }

    private void mnuButtonNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      AntennaPatternNewForm m_AntennaPatternWindow = new AntennaPatternNewForm();

      DialogResult m_Result = m_AntennaPatternWindow.ShowDialog();
      // Cancelling the dialog leaves the current pattern in place.
      if (m_Result == DialogResult.OK)
      {
        CreateNewAntennapattern(m_AntennaPatternWindow.NumberOfPointsHorizontal,
          m_AntennaPatternWindow.NumberOfPointsVertical, m_AntennaPatternWindow.Make,
          m_AntennaPatternWindow.Model);
      }
    }

    private void CreateNewAntennapattern(int a_NumberOfPointsHorizontal, int a_NumberOfPointsVertical,
      string a_Make, string a_Model)
    {
      // This local hides the field; the field changes only through EditObject.
      AntennaPattern m_AntennaPattern =
        new AntennaPattern(a_NumberOfPointsHorizontal, a_NumberOfPointsVertical);
      m_AntennaPattern.Make = a_Make;
      m_AntennaPattern.Model = a_Model;

      EditObject = m_AntennaPattern;

      m_Text_Azimuth.EditValue = m_AntennaPattern.Azimuth.ToString();
      m_TrackBar_Azimuth.Refresh();
    }

    private void mnuButtonOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      string m_FullName = AppSettings.Get("AntennaPattern.LastOpenedFullFileName", string.Empty);
      string m_Extension = System.IO.Path.GetExtension(m_FullName);
      // Without a remembered file the dialog defaults to the .pt2 pattern format.
      if (string.IsNullOrEmpty(m_Extension))
        m_Extension = "*.pt2";
      string m_Filter =
        "(Antenna Pattern Files *.pt2)|*.pt2|(Binary Files *.apb)|*.apb|(All Files *.*)|*.*";

      string m_OpenFileName =
        FileHelper.SelectFileName_Open(m_FullName, "Load Antenna Pattern", m_Extension, m_Filter);

      if (!string.IsNullOrEmpty(m_OpenFileName))
      {
        // The .apb extension is matched without regard to case and deserialized; a file that does
        // not yield an AntennaPattern becomes an empty 0 by 0 pattern. Other extensions go to the
        // AntennaPattern file constructor.
        if (string.Compare(System.IO.Path.GetExtension(m_OpenFileName), ".apb", true) == 0)
        {
          m_AntennaPattern = SerializationHelper.LoadFromFile(m_OpenFileName) as AntennaPattern;
          if (m_AntennaPattern == null)
            m_AntennaPattern = new AntennaPattern(0, 0);
        }
        else
        {
          m_AntennaPattern = new AntennaPattern(m_OpenFileName);
        }

        // The field is already set, but assigning through EditObject syncs the combos, graphs and
        // rotations.
        EditObject = m_AntennaPattern;

        // Shows the loaded horizontal rotation, where the New and model paths show the pattern's
        // Azimuth.
        if (m_AntennaPattern != null)
          m_Text_Azimuth.EditValue = m_AntennaPattern.HPatternRotation.ToString();

        m_TrackBar_Azimuth.Refresh();
      }
    }

    private void mnuButtonSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      string m_FullName = AppSettings.Get("AntennaPattern.LastSavedFullFileName", string.Empty);
      string m_Extension = System.IO.Path.GetExtension(m_FullName);
      if (string.IsNullOrEmpty(m_Extension))
        m_Extension = "*.apb";
      string m_Filter =
        "(Antenna Pattern Files *.apb)|*.apb|(All Files *.*)|*.*";

      string m_FileName =
        FileHelper.SelectFileName_Save(m_FullName, "Save Antenna Pattern As...", m_Extension, m_Filter);
      if (!string.IsNullOrEmpty(m_FileName))
      {
        // Writes the current pattern in the serialized .apb form that Open reads back.
        SerializationHelper.SaveToFile(m_FileName, EditObject);
      }
    }
  }
}
