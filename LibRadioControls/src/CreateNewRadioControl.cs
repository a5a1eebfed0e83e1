/*
 * Shows a band selector above an embedded category editor so the user can build a new radio in a
 * modal dialog. CreateNewRadioViaEditor stores the band in static fields before the dialog creates
 * this control by its type name, and the constructor reads that band to preselect it. Each band
 * change swaps the editor's category and default radio and saves the band as the user's default.
 * On OK, the dialog's edited object, taken from the embedded editor, is returned as the radio.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LibControls;
using LibControls.Editors;
using LibCore;
using LibCore.Data;
using LibPropagation;
using LibRadioEngineering.Interfaces;

namespace LibRadioControls {
  public partial class CreateNewRadioControl : DevExpress.XtraEditors.XtraUserControl, LibControls.IObjectEditor {
    internal static string m_Country = null;
    /// <summary>
    /// Read by each new instance and rewritten in place by the band-change handler.
    /// </summary>
    internal static LibCore.Data.Band m_Band = (string)null;

    public CreateNewRadioControl() {
      InitializeComponent();
      Initialize();
    }

    private void Initialize() {
      m_NewRadioCategoryObjectEditor = new CategoryObjectEditor();
      SuspendLayout();
      m_NewRadioCategoryObjectEditor.SuspendLayout();
      m_NewRadioCategoryObjectEditor.Dock = DockStyle.Fill;
      m_ModPanelControl.Controls.Add(m_NewRadioCategoryObjectEditor);
      // A band named "None" falls back to Band.DefaultBand before it is preselected.
      if (m_Band.BandName == "None") {
        m_Band = Band.DefaultBand;
      }
      m_BandSelectorRadioGroup.EditValue = m_Band.BandName;
      m_NewRadioCategoryObjectEditor.ResumeLayout();
      ResumeLayout(false);
    }

    public static LibRadioEngineering.Interfaces.IRadio CreateNewRadioViaEditor(Point a_PopupPosition, string a_Country, Band a_Band) {
      m_Country = a_Country;
      m_Band = a_Band;
      UIModalEditorDialog f = UIModalEditorDialog.EditObject("LibRadioControls.CreateNewRadioControl", "Create New Radio", true, null, a_PopupPosition);
      f.Owner = MainFormReference.MainForm;
      DialogResult result = f.ShowDialog();
      // Any result other than OK, including Cancel, yields null.
      if (result == DialogResult.OK) {
        return (f.EditedObject as LibRadioEngineering.Interfaces.IRadio);
      } else {
        return null;
      }
    }

    #region IObjectEditor Members

    public object EditObject {
      get {
        return m_NewRadioCategoryObjectEditor.EditObject;
      }
      // Incoming values are ignored, so the edited radio always comes from the embedded editor.
      set {
        Nop.Line();
      }
    }
    #endregion

    CategoryObjectEditor m_NewRadioCategoryObjectEditor;
    LibRadioEngineering.Interfaces.IRadio m_NewRadio;

    private void m_BandSelectorRadioGroup_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      m_Band.BandName = e.NewValue as string;
      string categoryName = DefaultPropagationObjectsManager.GetNewRadioCategoryName(m_Band);
      m_NewRadioCategoryObjectEditor.SetCategory(categoryName, categoryName, m_Band);
      m_NewRadioCategoryObjectEditor.EditObject = DefaultPropagationObjectsManager.Instance.GetDefaultNewRadio(m_Band, true);
      // Saved per user under this key.
      AppSettings.Set(AppSettingsTypeEnum.User, "CreateNewRadioControl.DefaultBand", m_Band.BandName);
    }
  }
}
