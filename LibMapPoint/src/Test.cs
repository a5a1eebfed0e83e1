using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LibMapPoint
{
    /// <summary>
    /// User control with no content of its own; it only owns the designer's component container.
    /// </summary>
    public class Test : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public Test()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        /// <summary>
        /// The container is disposed only on an explicit Dispose, never from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
