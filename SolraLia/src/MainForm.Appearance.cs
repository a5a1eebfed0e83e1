/*
 * Drives the main form's appearance menu through the UserLookAndFeel property. At startup,
 * SetupAppearanceMenu applies the saved look-and-feel settings and checks the menu entry that
 * matches the style actually active. Each click on an appearance entry clears the style check
 * marks, re-marks the clicked entry, and switches the style or skin, or toggles form skins. The
 * file also declares two delegate types and a serializable class of fixed sample radio values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Units;
using LibCore.Helpers;

namespace SolraLia
{
public partial class MainForm : XtraForm
  {
  //--------------------------------------------------------------------------
  #region Delegate methods

  private delegate void TimerExecutionMethodType();
  private delegate void ProgressBarDelegate( int value );
  
  #endregion
  //--------------------------------------------------------------------------
  #region Options object

  [Serializable]
  public class TestRadio
    {
    /// <summary>
    /// Each field is private and set from a fixed literal, except the GUID, which is new per
    /// instance; because the class is Serializable, serializing an instance carries these private
    /// fields.
    /// </summary>
    private Guid RadioGUID = Guid.NewGuid();
    private string RadioUserID = "1124312";
    private string DatabaseName = "Test";
    private string CallSign = "Test";
    private string Name = "Test";
    private string Licensee = "Licensee Test";
    private LatLon LocationLatLon = new LatLon(123, 123);
    private string City = " Test City";
    private string County = "Test County";
    private string State = "FL";
    /// <summary>
    /// Meter, Degree, dBd, Megahertz and Watt fields are assigned straight from double literals, so
    /// these types accept an implicit conversion from double.
    /// </summary>
    private Meter GroundElevation = 12.0;
    private Meter RadiationCenterAMSL = 1234.0;
    private Meter HeightAboveAvgTerrain = 1231.0;
    private Meter AntennaHeightAGL = 33.0;
    private Degree AntennaAzimuth = 3.0;
    private Degree AntennaTilt = 44.0;
    private Degree AntennaBeamWidth = 55.0;
    private dBd AntennaGain = 5.0;
    private string AntennaMake = "AntennaMake";
    private string AntennaModel = "Antenna Model";
    private Megahertz Frequency = 314.0;
    private Watt ERP = 66.0;
    private Watt Power = 88.0;
    private string StationClassCode = "FB";
    private string Emissions = "32423423";
    private string Modulation = "WWWW";
    private string Channel = "324234";
    }
  #endregion

  #region DefaultLookAndFeel

  //--------------------------------------------------------------------------------------

  /// <summary>
  /// Allow access to the main directors look and feel
  /// </summary>
  public UserLookAndFeel UserLookAndFeel
      {
      get
          {
          // Both the click handler and SetupAppearanceMenu go through this property, so styling
          // targets the look and feel owned by m_MainDefaultLookAndFeel.
          return m_MainDefaultLookAndFeel.LookAndFeel;
          }
      }

  //--------------------------------------------------------------------------------------

  private void OnAppearanceChangeClick(object sender, ItemClickEventArgs e)
      {
      // Layout stays suspended for the whole restyle and is resumed in the finally block, so a
      // throwing style call still leaves layout enabled; ResumeLayout(false) skips an immediate
      // layout pass.
      this.SuspendLayout();

      try
          {
          Application.DoEvents();

          BarCheckItem itm = e.Item as BarCheckItem;
          // Clicks from items that are not check items are ignored, as are clicks when no look and
          // feel is available.
          if (itm == null || UserLookAndFeel == null)
              return;

          // The new check state is saved first because the reset below also clears the clicked
          // item when it is in the list; it is written back afterwards.
          bool check = itm.Checked;

          // Reset all the radio buttons for the colors to be non-checked
          List<BarCheckItem> BarCehckItemsToReset = new List<BarCheckItem>();

          // The form-skin toggle is not in this list, so toggling form skins keeps the current
          // style mark, and picking a style leaves the form-skin mark alone.
          BarCehckItemsToReset.Add(m_Appearance_Flat);
          BarCehckItemsToReset.Add(m_Appearance_UltraFlat);
          BarCehckItemsToReset.Add(m_Appearance_Style3D);
          BarCehckItemsToReset.Add(m_Appearance_Office2003);
          BarCehckItemsToReset.Add(m_Appearance_XP);

          BarCehckItemsToReset.Add(m_Appearance_Caramel);
          BarCehckItemsToReset.Add(m_Appearance_Lilac);
          BarCehckItemsToReset.Add(m_Appearance_Blue);
          BarCehckItemsToReset.Add(m_Appearance_AsphaltWorld);
          BarCehckItemsToReset.Add(m_Appearance_iMaginary);
          BarCehckItemsToReset.Add(m_Appearance_Black);

          ResetMenuCheckMarks(BarCehckItemsToReset);

          // Mark this on the menu
          itm.Checked = check;

          // Now set the skin
          if (itm == this.m_Appearance_FormSkin)
              {
              // Flips the global form-skin setting regardless of the item's checked value, then
              // raises a default look-and-feel change.
              if (SkinManager.AllowFormSkins)
                  SkinManager.DisableFormSkins();
              else
                  SkinManager.EnableFormSkins();

              LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
              }
          else if (itm == this.m_Appearance_Caramel ||
                  itm == this.m_Appearance_Lilac ||
                  itm == this.m_Appearance_Blue ||
                  itm == this.m_Appearance_AsphaltWorld ||
                  itm == this.m_Appearance_iMaginary ||
                  itm == this.m_Appearance_Black)
              {
              // The skin name is taken from the item's Tag; a non-string Tag yields null, and a
              // null or empty name leaves the current skin unchanged.
              string skin = itm.Tag as string;
              if (!string.IsNullOrEmpty(skin))
                  UserLookAndFeel.SetSkinStyle(skin);
              }
          else if (itm == this.m_Appearance_Flat)
              UserLookAndFeel.SetFlatStyle();
          else if (itm == this.m_Appearance_UltraFlat)
              UserLookAndFeel.SetUltraFlatStyle();
          else if (itm == this.m_Appearance_Style3D)
              UserLookAndFeel.SetStyle3D();
          else if (itm == this.m_Appearance_Office2003)
              UserLookAndFeel.SetOffice2003Style();
          else if (itm == this.m_Appearance_XP)
              UserLookAndFeel.SetWindowsXPStyle();

          Application.DoEvents();
          }
      finally
          {
          this.ResumeLayout(false);
          }
      }
  //--------------------------------------------------------------------------------------

  //--------------------------------------------------------------------------------------

  private  void ResetMenuCheckMarks(List<BarCheckItem> a_BarCehckItemsToReset)
      {
      // Null entries are skipped, so an item that was never created does not stop the others being
      // cleared.
      foreach (BarCheckItem BarCheckItemToReset in a_BarCehckItemsToReset)
          {
          if (BarCheckItemToReset != null)
              BarCheckItemToReset.Checked = false;
          }
      }

  //--------------------------------------------------------------------------------------

  //--------------------------------------------------------------------------------------

  private void SetupAppearanceMenu()
      {
      // Stays null when the active style or skin has no menu entry, in which case no style item is
      // checked.
      BarCheckItem currentMarkedMenuItem = null;

      try
          {
          // Any exception while reading or applying the saved settings, such as a Style that does
          // not parse as LookAndFeelStyle or a flag string that is not a boolean, falls back to
          // the default style.
          HeteroData setup = LibCore.AppSettings.GetLookAndFeel();
          if (setup != null)
              {
              string style = setup.GetString("Style");
              string skinName = setup.GetString("SkinName");
              string useXPTheme = setup.GetString("UseXPTheme");
              string useDefaultLookAndFeel = setup.GetString("UseDefaultLookAndFeel");

              // With no saved Style nothing is applied; a null flag string converts to false, so a
              // saved Style of Flat with no flags applies Flat with both flags false.
              if(!string.IsNullOrEmpty(style))
                  UserLookAndFeel.SetStyle((LookAndFeelStyle)StringHelper.StringToEnum(style, typeof(LookAndFeelStyle)), Convert.ToBoolean(useXPTheme), Convert.ToBoolean(useDefaultLookAndFeel), skinName);
              }
          }
      catch
          {
          UserLookAndFeel.SetDefaultStyle();
          }

      m_Appearance_FormSkin.Checked = SkinManager.AllowFormSkins;

      // Now find the current marked item
      if (UserLookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)
          {
          // Names are matched exactly: Lilian checks the Lilac item, Money Twins checks the Blue
          // item, and any other name leaves no item checked.
          if (UserLookAndFeel.ActiveSkinName != null)
              {
              switch (UserLookAndFeel.ActiveSkinName)
                  {
                  case "Caramel": currentMarkedMenuItem = m_Appearance_Caramel; break;
                  case "Money Twins": currentMarkedMenuItem = m_Appearance_Blue; break;
                  case "Lilian": currentMarkedMenuItem = m_Appearance_Lilac; break;
                  case "The Asphalt World": currentMarkedMenuItem = m_Appearance_AsphaltWorld; break;
                  case "iMaginary": currentMarkedMenuItem = m_Appearance_iMaginary; break;
                  }
              }
          }
      else
          {
          // The five classic styles map one-to-one onto their menu items.
          switch (UserLookAndFeel.ActiveStyle)
              {
              case ActiveLookAndFeelStyle.Flat: currentMarkedMenuItem = m_Appearance_Flat; break;
              case ActiveLookAndFeelStyle.UltraFlat: currentMarkedMenuItem = m_Appearance_UltraFlat; break;
              case ActiveLookAndFeelStyle.Style3D: currentMarkedMenuItem = m_Appearance_Style3D; break;
              case ActiveLookAndFeelStyle.Office2003: currentMarkedMenuItem = m_Appearance_Office2003; break;
              case ActiveLookAndFeelStyle.WindowsXP: currentMarkedMenuItem = m_Appearance_XP; break;
              }
          }

      if (currentMarkedMenuItem != null)
          currentMarkedMenuItem.Checked = true;
      }
  //--------------------------------------------------------------------------------------

  #endregion
  }
}
