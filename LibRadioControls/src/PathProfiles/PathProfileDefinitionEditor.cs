/*
 * Binds one LibPropagation.PathProfile to the editor's fields through m_PathProfileBindingSource
 * and keeps the screen in step with it. Initialize must run before any handler, because every
 * handler works on m_PathProfile. Profile events drive the view: a change rebinds every field,
 * progress moves the progress bar, and the calculated and failed events hide it. Progress,
 * calculated and failed events are marshalled onto the UI thread. Radios reach the profile from
 * the Add / Query buttons or by dropping a list of radios on the location fields. The
 * FormatEditValue handlers turn unit values into strings in the current default units.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using LibControls;
using LibCore.Data;
using LibRadioEngineering.Interfaces;
using LibSharedHelpers.ControlHelpers;

namespace LibRadioControls.PathProfiles
{
    public partial class PathProfileDefinitionEditor : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Delegates with the same signatures as the event handlers, so a handler can pass itself
        /// to Invoke and run again on the UI thread.
        /// </summary>
        private delegate void OnPathProfileCalculatedEventSignature(object sender, EventArgs e);
        private delegate void OnPathProfileFailedEventSignature(object sender, EventArgs e);
        private delegate void OnPathProfileProgressEventSignature(LibCore.TaskItem sender, EventArgs e);

        /// <summary>
        /// Null until Initialize runs; handlers that use it fail before then.
        /// </summary>
        private LibPropagation.PathProfile m_PathProfile;
        /// <summary>
        /// When true, a change of antenna height type is written straight into the profile through
        /// SetAntennaParams; Initialize sets it to false.
        /// </summary>
        private bool m_AutoUpdate;

        public PathProfileDefinitionEditor()
        {
            InitializeComponent();
        }

        public void Initialize(LibPropagation.PathProfile a_PathProfile)
        {
            m_PathProfile = a_PathProfile;
            // Giving the binding source the live profile makes every bound field read and write
            // that object's properties.
            m_PathProfileBindingSource.DataSource = a_PathProfile;
            m_PathProfile.PathProfileChangedEvent += OnPathProfileChangedEvent;
            m_PathProfile.PathProfileFailedEvent += OnPathProfileFailedEvent;
            m_PathProfile.PathProfileProgressEvent += OnPathProfileProgressEvent;
            m_PathProfile.PathProfileCalculatedEvent += OnPathProfileCalculatedEvent;
            // The unit change event is reached through the type rather than through the profile,
            // so any unit change reaches this editor, whichever profile it shows.
            LibCore.DefaultUnits.UnitChangedEvent += OnUnitChangedEvent;

            // Must follow the assignment of m_PathProfile, because it reads the profile's current
            // terrain source.
            PopulateTerrainDataSources();
            m_AutoUpdate = false;
            m_ProgresBarControl.EditValue = 0;
        }


        private void PopulateTerrainDataSources()
        {
            String[] l_TerrainDataSources = LibPropagation.TerrainDataSourcesPullDownList.TerrainDataSources;
            // Items are appended, so each call adds the full list again.
            m_TerrainDataSourcePullDownList.Properties.Items.AddRange(l_TerrainDataSources);
            m_TerrainDataSourcePullDownList.EditValue = m_PathProfile.TerrainDataSource;
        }

        private void m_QueryRadioButton_Start_Click(object sender, EventArgs e)
        {
            // The dialog gets no owner and an empty band; whatever it returns becomes the
            // profile's start radio.
            IRadio l_SelectedRadio = SelectExistingRadioForm.SelectExistingRadio(null, Band.Empty);
            m_PathProfile.StartRadio = l_SelectedRadio;
        }


        private void m_QueryRadioButton_End_Click(object sender, EventArgs e)
        {
            IRadio l_SelectedRadio = SelectExistingRadioForm.SelectExistingRadio(null, Band.Empty);
            m_PathProfile.EndRadio = l_SelectedRadio;
        }


        /// <summary>
        /// Clears any old error, then makes every bound field reread the profile; false tells the
        /// binding source the property list itself is unchanged.
        /// </summary>
        private void OnPathProfileChangedEvent(object sender, EventArgs e)
        {
            DisplayUserMessage(string.Empty);
            ResetBindings(false);
        }

        private void OnUnitChangedEvent(object sender, EventArgs e)
        {
            // Redraws the text fields so their FormatEditValue handlers run again with the new
            // default units.
            RefreshTextEditControls();
        }

        private void OnPathProfileProgressEvent(LibCore.TaskItem sender, EventArgs e)
        {
            // Progress can be reported from a worker thread; this re-posts the call to the UI
            // thread and waits for it, so the controls are only touched on the thread that owns
            // them. An editor whose window is gone (the form is closing) has nothing to show it on.
            if (InvokeRequired)
            {
                if (!IsHandleCreated)
                    return;
                OnPathProfileProgressEventSignature l_D = OnPathProfileProgressEvent;
                Invoke(l_D, sender, e);
                return;
            }

            m_ProgresBarControl.Visible = true;
            // Shows the bar on the first progress report; ResetProgressBar hides it again once the
            // calculation ends or fails.
            m_ProgresBarControl.EditValue = sender.ProgressPercent;
        }

        private void OnPathProfileCalculatedEvent(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                if (!IsHandleCreated)
                    return;
                OnPathProfileCalculatedEventSignature l_D = OnPathProfileCalculatedEvent;
                Invoke(l_D, sender, e);
                return;
            }

            // A finished calculation only hides and zeroes the progress bar; the values themselves
            // arrive through the changed event.
            ResetProgressBar();
        }

        private void OnPathProfileFailedEvent(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                if (!IsHandleCreated)
                    return;
                OnPathProfileFailedEventSignature l_D = OnPathProfileFailedEvent;
                Invoke(l_D, sender, e);
                return;
            }

            ResetProgressBar();
            // The failure message is fixed text and does not depend on what the event carries.
            DisplayUserMessage("Latitude and/or Longitude are out of range.");
        }

        private void OnAntennaHeightTypeComboBoxEditValueChanged(object sender, EventArgs e)
        {
            if (m_AutoUpdate)
            {
                SetAntennaParams();
            }
            // Runs whatever m_AutoUpdate is, so the height fields are redrawn on each type change.
            RefreshTextEditControls();
        }

        private void m_PathLength_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // Null and NaN values are left unhandled, so the editor falls back to its own
            // formatting.
            if (e.Value == null)
                return;

            if (e.Value is LibCore.Units.Kilometer)
            {
                if (((LibCore.Units.Kilometer)e.Value).IsNaN())
                    return;
                string l_Length = LibCore.DefaultUnits.Convert((LibCore.Units.Kilometer)e.Value);
                e.Value = l_Length;
                e.Handled = true;
            }
            else if (e.Value is string)
            {
                // Text typed into the field is parsed back into a Kilometer value before it is
                // written to the profile.
                e.Value = LibCore.Units.Kilometer.Parse(e.Value as string);
                e.Handled = true;
            }
        }

        private void m_PathBearing_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value is LibCore.Units.Degree)
            {
                // The Degree is printed with up to two decimals and a degree sign, e.g. 45.678
                // gives "45.68°" and 90 gives "90°".
                e.Value = ((LibCore.Units.Degree)e.Value).ToString("0.##°");
                e.Handled = true;
            }
            else if (e.Value is string)
            {
                e.Value = LibCore.Units.Kilometer.Parse(e.Value as string);
                e.Handled = true;
            }
        }

        private void m_PointSpacing_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // Only Meter values are handled; anything else is formatted by the binding's "#. m"
            // format.
            if (e.Value is LibCore.Units.Meter)
            {
                string l_PointSpacing = LibCore.DefaultUnits.Convert((LibCore.Units.Meter)e.Value);
                e.Value = l_PointSpacing;
                e.Handled = true;
            }
        }

        private void m_Refresh_Button1_Click(object sender, EventArgs e)
        {
            DisplayUserMessage(string.Empty);
            ResetBindings(false);
            // Runs after the rebind, so the height type from the combo box is pushed to the
            // profile and both heights are reloaded for that type.
            SetAntennaParams();
            Refresh();
        }


        private void ResetBindings(bool l_DataChanged)
        {
            m_PathProfileBindingSource.ResetBindings(l_DataChanged);
        }

        private void SetAntennaParams()
        {
            // The type must be written first, because the two height properties read next depend
            // on it.
            m_PathProfile.AntennaHeightTypeString = m_AntennaHeightTypeComboBox.Text;
            m_AntennaHeight_Start.EditValue = m_PathProfile.StartAntennaHeightOfSelectedType;
            m_AntennaHeight_End.EditValue = m_PathProfile.EndAntennaHeightOfSelectedType;
        }

        public void DisplayUserMessage(string a_Message)
        {
            // A non-empty message shows the status bar; null or empty hides it and clears the
            // caption.
            if (a_Message != null && a_Message.Length > 0)
            {
                m_MenuBarBottom.Visible = true;
                m_MessageStaticText.Visibility = BarItemVisibility.Always;
                m_MessageStaticText.Caption = a_Message;
                // Processes pending window messages so the bar paints at once, even when the
                // caller keeps the UI thread busy; other queued events can run here too.
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                m_MenuBarBottom.Visible = false;
                m_MessageStaticText.Visibility = BarItemVisibility.Never;
                m_MessageStaticText.Caption = null;
            }
        }

        private void m_Latitude_Start_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag is accepted as a copy; the drop handlers check whether it holds radios.
            e.Effect = DragDropEffects.Copy;
        }

        private void m_Latitude_End_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void m_Latitude_Start_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
            IDataObject l_Data = e.Data;
            // Only a List<IRadio> is taken; other data, or an empty list, changes nothing.
            var l_Radios = l_Data.GetData(typeof(System.Collections.Generic.List<IRadio>)) as System.Collections.Generic.List<IRadio>;
            if (l_Radios == null || l_Radios.Count == 0)
                return;
            m_PathProfile.StartRadio = l_Radios[0];
            // With two or more radios the first becomes start and the second end, whichever field
            // received the drop; further radios are ignored.
            if (l_Radios.Count > 1)
            {
                m_PathProfile.StartRadio = l_Radios[0];
                m_PathProfile.EndRadio = l_Radios[1];
            }
        }

        private void m_Longitude_End_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
            IDataObject l_Data = e.Data;
            var l_Radios = l_Data.GetData(typeof(System.Collections.Generic.List<IRadio>)) as System.Collections.Generic.List<IRadio>;
            if (l_Radios == null || l_Radios.Count == 0)
                return;
            // A single radio dropped on an end field becomes the end radio; with two or more, this
            // value is overwritten by the second radio.
            m_PathProfile.EndRadio = l_Radios[0];
            if (l_Radios.Count > 1)
            {
                m_PathProfile.StartRadio = l_Radios[0];
                m_PathProfile.EndRadio = l_Radios[1];
            }
        }

        private void PathProfileDefinitionEditor_Leave(object sender, EventArgs e)
        {
            // Leaving the editor hides any message shown on the status bar.
            DisplayUserMessage(string.Empty);
        }

        private void m_AntennaHeight__FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // Serves both antenna height fields; a Meter is shown in the current default length
            // unit.
            if (e.Value is LibCore.Units.Meter)
            {
                string l_AntennaHeight_Start = LibCore.DefaultUnits.Convert((LibCore.Units.Meter)e.Value);
                e.Value = l_AntennaHeight_Start;
                e.Handled = true;
            }
        }

        private void ResetProgressBar()
        {
            m_ProgresBarControl.EditValue = 0;
            m_ProgresBarControl.Visible = false;
        }

        private void RefreshTextEditControls()
        {
            // Only TextEdit children of the three group controls are refreshed; the profile name
            // field sits outside them and is not redrawn here.
            LibSharedHelpers.ControlHelpers.ControlHelpers.RefreshControlCollection(this.m_PathProfilePropertiesGroupControl.Controls, typeof(TextEdit));
            LibSharedHelpers.ControlHelpers.ControlHelpers.RefreshControlCollection(this.m_EndLocationGroupControl.Controls,            typeof(TextEdit));
            LibSharedHelpers.ControlHelpers.ControlHelpers.RefreshControlCollection(this.m_StartLocationGroupControl.Controls,          typeof(TextEdit));
        }
    }
}
