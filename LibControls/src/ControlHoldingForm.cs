using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace LibControls
{
    /// <summary>
    /// This is a form with no maximize/minimize buttons harboring
    /// a control that lives inside the form and is docked
    /// to fill it so that it becomes the only visible part of it
    /// 
    /// </summary>
    public partial class ControlHoldingForm : XtraForm
    {
        /// <summary>
        /// Key under which bounds and visibility are stored, so it must be set before LoadSettings
        /// and stay stable between sessions.
        /// </summary>
        protected string m_InternalName;              

        public ControlHoldingForm() : base()
        {
            InitializeComponent();

            // this ensures that the holding form resides
            // always on top of the main form
            this.Owner = LibCore.MainFormReference.MainForm;
        }

        /// <summary>
        /// Call once per form; a second call adds another control while ShowForm, HideForm and
        /// default sizing only ever touch Controls[0].
        /// </summary>
        public void IntroduceControl(Control a_Control, string a_TitleName, string a_InternalName, 
            Rectangle a_DefaultFormBounds, bool a_DefaultVisibility)
        {            
            this.Text = a_TitleName;

            m_InternalName = a_InternalName;

            if (a_Control != null)
            {
                // we set the dock style of the control we gonna host
                a_Control.Dock = DockStyle.Fill;
                a_Control.Visible = true; // visible by default within the owner form
                // finally host it into the owner form
                this.Controls.Add(a_Control);
            }

            // Now we need to do stuff that will make it work off our hostform long term
            
            LoadSettings(a_DefaultFormBounds, a_DefaultVisibility);   
        }

        /// <summary>
        /// Stored settings win over the defaults; the defaults only apply when nothing was saved
        /// under m_InternalName.
        /// </summary>
        protected void LoadSettings(Rectangle a_DefaultFormBounds, bool a_DefaultVisibility)
        {            
            if (a_DefaultFormBounds.IsEmpty)
            {
                int w;
                int h;

                if (this.Controls.Count > 0)
                {
                    w = this.Controls[0].Width;
                    h = this.Controls[0].Height;
                }
                else
                {
                    w = 400;
                    h = 500;
                }

                // Centred relative to the main form's size, e.g. a 1200x900 main form and the
                // 400x500 fallback give origin (400, 200).
                a_DefaultFormBounds = new Rectangle((LibCore.MainFormReference.MainForm.Width - w)/2, 
                    (LibCore.MainFormReference.MainForm.Height - h)/2, w, h);
            }

            // First get Dimensions and position of the form
            Rectangle r = LibCore.AppSettings.GetControlBounds(m_InternalName, 
                a_DefaultFormBounds);
            // StartPosition is Manual in the designer, so these bounds are kept when the form is
            // shown.
            this.Bounds = r;
            
            // Now get the visibility of the form
            bool v = LibCore.AppSettings.Get(m_InternalName + ".Visible", a_DefaultVisibility);
            
            if (v)
            {
                this.ShowForm();
            }
        }

        protected void SaveSettings()
        {
            LibCore.AppSettings.SetControlBounds(this.Bounds, m_InternalName);
            
            LibCore.AppSettings.Set(LibCore.AppSettingsTypeEnum.User, m_InternalName + ".Visible", this.Visible);          
        }        

        #region Event Handler Overrides

        /// <summary>
        /// A user close is turned into a hide so the hosted control survives; settings are only
        /// saved on other close reasons, such as the owner closing.
        /// </summary>
        protected virtual void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // This will onl execute if the clsoing is voluntary from the user
                e.Cancel = true;
                this.HideForm();                
            }
            else
            {
                // This will happen when the main form is closing and sending a close 
                // command to THIS form.
                SaveSettings();
            }
        }

        #endregion                                

        #region Public Stuff

        public void ShowForm()
        {
            if (this.Controls.Count > 0)
            {
                this.Controls[0].Visible = true;
            }
            // The hosted control is made visible before the form so it is not shown empty.
            this.Show();
        }

        public void HideForm()
        {
            if (this.Controls.Count > 0)
            {
                this.Controls[0].Visible = false;
            }
            this.Hide();
        }

        #endregion                                
    }
}
