/*
 * A modal dialog that hosts a RadioBrowser grid set to the given country and band. The static
 * AddRadios method shows the dialog and returns the browser's list only when OK closes it, or null
 * otherwise. Initialize must run after InitializeComponent because it adds the browser to
 * m_ContentPanel, which InitializeComponent creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LibRadioEngineering.Interfaces;
using LibCore;
using LibCore.Data;

namespace LibRadioControls
{
  public partial class AddRadiosForm : XtraForm
  {
    private RadioBrowser m_RadioBrowser = null;
    private string m_Country;


    public AddRadiosForm(string a_Country, Band a_Band)
    {
      m_Country = a_Country;
      m_Band = a_Band;
      InitializeComponent();
      Initialize();
    }

    private void Initialize()
    {     
      Owner = MainFormReference.MainForm;
      m_RadioBrowser = new RadioBrowser(RadioBrowserViewType.Grid_Generic, true, false, false, false);
      m_RadioBrowser.Country = m_Country;
      m_RadioBrowser.Band = m_Band;
      m_RadioBrowser.Dock = DockStyle.Fill;
      m_ContentPanel.Controls.Add(m_RadioBrowser);
    }

    private void m_OKButton_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.OK;
    }

    private void m_CancelButton_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Returns whatever list the browser exposes as ObjectArray. It is null only if Initialize has
    /// not run.
    /// </summary>
    public List<IRadio> GetSelectedRadios()
    {
      if (m_RadioBrowser == null)
        return null;

      return m_RadioBrowser.ObjectArray;
    }

    public static List<IRadio> AddRadios(string a_Country,  Band a_Band)
    {
      AddRadiosForm l_ARF = new AddRadiosForm(a_Country, a_Band);
      // Blocks until a button handler sets DialogResult. Escape also gives Cancel through
      // CancelButton.
      DialogResult l_DR = l_ARF.ShowDialog();
      if (l_DR == DialogResult.OK)
        return l_ARF.GetSelectedRadios();

      return null;
    }
  }
}
