/*
 * A 9×9 control that draws a red crosshair and moves itself inside its parent with arrow, Home and
 * page keys. Typing a letter, digit, keypad or punctuation key, or calling Paste, asks the parent
 * DocumentView to create an HTML editor and passes it the key event. A flag blocks re-entrant key
 * handling while that call runs.
 */
namespace LibControls.DocumentView {
    public class DocumentCursor : System.Windows.Forms.UserControl {
        /// <summary>
        /// Set while CreateHTMLEditor and the following DoEvents run, so KeyDown events raised then
        /// are ignored rather than starting a second editor.
        /// </summary>
        private bool m_DisableKeyProcessing;
        private System.ComponentModel.IContainer components;
        private System.Drawing.Pen m_CursorPen = new System.Drawing.Pen(System.Drawing.Color.Red, 1f);

        public DocumentCursor() {
            this.InitializeComponent();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            // Two lines crossing at (4,4) form a plus sign over the whole client area.
            e.Graphics.DrawLine(this.m_CursorPen, 0, 4, 9, 4);
            e.Graphics.DrawLine(this.m_CursorPen, 4, 0, 4, 9);
        }

        /// <summary>
        /// Navigation keys are handled here and return true, so KeyDown never sees them. All other
        /// keys go to the base class.
        /// </summary>
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys a_KeyData) {
            System.Windows.Forms.Keys v_KeyData = a_KeyData;

            switch (v_KeyData) {
            case System.Windows.Forms.Keys.Home:
                this.Left = 4;
                this.Top = 4;
                return true;

            case System.Windows.Forms.Keys.Left:
                // Left and Up stop at 4, but Right and Down have no limit.
                if (this.Left > 4) {
                    this.Left -= 1;
                }
                return true;

            case System.Windows.Forms.Keys.Right:
                this.Left += 1;
                return true;

            case System.Windows.Forms.Keys.Up:
                if (this.Top > 4) {
                    this.Top -= 1;
                }
                return true;

            case System.Windows.Forms.Keys.Down:
                this.Top += 1;
                return true;

            case System.Windows.Forms.Keys.Prior:
                // The step shrinks near the top. Top 500 becomes 300, 100 becomes 68, 20 becomes
                // 16, and 6 becomes 4.
                if (this.Top > 400) {
                    this.Top -= 200;
                } else if (this.Top > 64) {
                    this.Top -= 32;
                } else if (this.Top > 8) {
                    this.Top -= 4;
                } else {
                    this.Top = 4;
                }
                return true;

            case System.Windows.Forms.Keys.Next:
                this.Top += 32;
                return true;
            }

            return base.ProcessDialogKey(a_KeyData);
        }

        public void CreateHTMLEditorAndInitialize(System.Windows.Forms.KeyEventArgs a_KeyEventArgs) {
            if (this.m_DisableKeyProcessing) {
                return;
            }

            DocumentView v_DocumentView = this.Parent as DocumentView;

            if (v_DocumentView != null) {
                this.m_DisableKeyProcessing = true;
                v_DocumentView.CreateHTMLEditor(a_KeyEventArgs);
                // Pending messages are processed while the flag is still set, so key presses that
                // reach KeyDown meanwhile are ignored.
                System.Windows.Forms.Application.DoEvents();
                this.m_DisableKeyProcessing = false;
            }
        }

        private void DocumentCursor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (this.m_DisableKeyProcessing) {
                return;
            }

            // Codes 48–90 are digits and letters, 96–111 are numeric keypad keys, and 186–192 are
            // OEM punctuation keys.
            if (((e.KeyValue >= 48) && (e.KeyValue <= 90)) || (e.KeyValue >= 96 && e.KeyValue <= 111) || (e.KeyValue >= 186 && e.KeyValue <= 192)) {
                DocumentView v_DocumentView = this.Parent as DocumentView;

                if (v_DocumentView != null) {
                    e.Handled = true;
                    this.CreateHTMLEditorAndInitialize(e);
                }
            }
        }

        public void Paste() {
            // Sends a made-up Ctrl+V event through the same path as typed keys.
            this.CreateHTMLEditorAndInitialize(new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // DocumentCursor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CausesValidation = false;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DocumentCursor";
            this.Size = new System.Drawing.Size(9, 9);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DocumentCursor_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
