namespace LibControls
{
    public class ProgressWheelControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox m_PictureBox;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_PictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PictureBox
            // 
            this.m_PictureBox.Image = global::LibControls.Properties.Resources.BlueProgress;
            this.m_PictureBox.Location = new System.Drawing.Point(9, 3);
            this.m_PictureBox.Name = "m_PictureBox";
            this.m_PictureBox.Size = new System.Drawing.Size(16, 16);
            this.m_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBox.TabIndex = 0;
            this.m_PictureBox.TabStop = false;
            // 
            // ProgressWheelControl
            // 

            this.BackColor = System.Drawing.Color.FromArgb(30, 200, 200, 200);
            this.Controls.Add(this.m_PictureBox);
            this.Name = "ProgressWheelControl";
            this.Size = new System.Drawing.Size(33, 25);
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        public ProgressWheelControl()
        {
            InitializeComponent();
            m_PictureBox.Show();
            Hide();
        }

        public void StartProgress()
        {
            Show();
        }
        public void StopProgress()
        {
            Hide();
        }
    }
}
