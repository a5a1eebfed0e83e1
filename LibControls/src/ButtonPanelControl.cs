/*
 * A DevExpress button hosts a panel that covers most of its face and turns panel input into one
 * ButtonClickedEvent. Pressing a mouse button or pressing a key while the panel has focus raises
 * that event. Mouse moves over the panel are passed on to the button's own mouse-move handling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;

namespace LibControls
{
    public class ButtonPanelControl : DevExpress.XtraEditors.SimpleButton
    {
        // book keeping
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl m_PanelControl;

        #region Event(s)

        // ButtonClickedEvent
        public event EventHandler ButtonClickedEvent;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 180x76 panel at (10,13) inside the 200x100 button leaves 10 pixels left and right,
        /// 13 above and 11 below. Anchoring on all four sides keeps those margins when the button
        /// is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_PanelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PanelControl
            // 
            this.m_PanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PanelControl.Location = new System.Drawing.Point(10, 13);
            this.m_PanelControl.Name = "m_PanelControl";
            this.m_PanelControl.Size = new System.Drawing.Size(180, 76);
            this.m_PanelControl.TabIndex = 1;
            this.m_PanelControl.Text = "panelControl1";
            this.m_PanelControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.m_PanelControl_PreviewKeyDown);
            this.m_PanelControl.MouseDown += new MouseEventHandler(this.m_PanelControl_MouseDown);
            this.m_PanelControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_PanelControl_MouseMove);
            // 
            // ButtonPanelControl
            // 
            this.Controls.Add(this.m_PanelControl);
            this.Size = new System.Drawing.Size(200, 100);
            ((System.ComponentModel.ISupportInitialize)(this.m_PanelControl)).EndInit();
            this.ResumeLayout(false);

        }

        // Construct
        public ButtonPanelControl()
        {
            this.InitializeComponent();
        }

        private void m_Button_Click(object sender, EventArgs e)
        {
            this.FireButtonClickedEvent();
        }

        private void m_PanelControl_Click(object sender, EventArgs e)
        {
            this.FireButtonClickedEvent();
        }

        private void m_PanelControl_MouseDown(object sender, MouseEventArgs e)
        {
            // The event fires on mouse-down, before any release, whichever mouse button is
            // pressed.
            this.FireButtonClickedEvent();
        }

        private void m_Button_MouseDown(object sender, MouseEventArgs e)
        {
            this.FireButtonClickedEvent();
        }

        private void FireButtonClickedEvent()
        {
            // If nothing has subscribed, the event is null and nothing happens.
            if (ButtonClickedEvent != null) ButtonClickedEvent(this, EventArgs.Empty);
        }

        private void m_PanelControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Every key previewed on the panel fires the event, not only Enter or Space.
            this.FireButtonClickedEvent();
        }

        private void m_Button_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.FireButtonClickedEvent();
        }

        private void m_PanelControl_MouseMove(object sender, MouseEventArgs e)
        {
            // The coordinates in e are relative to the panel, not to this button.
            base.OnMouseMove(e);
        }
    }
}
