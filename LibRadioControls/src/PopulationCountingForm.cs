using System;
using System.Windows.Forms;
using LibCore;
using LibControls;
using DevExpress.XtraBars;

namespace LibRadioControls
{
	/// <summary>
	/// Tool window that hosts one PopulationCountingControl and can keep a menu check item in step
	/// with its visibility. Only one instance exists, reached through Instance.
	/// </summary>
	public class PopulationCountingForm : LibControls.ControlHoldingForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Static, so it is shared across the single instance. It stays null until
		/// SetupObjectInspector is called.
		/// </summary>
		static private BarCheckItem m_MenuBarItem = null;


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PopulationCountingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(477, 489);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "PopulationCountingForm";
			this.Text = " Population Counting";
			this.ResumeLayout(false);
		}


		#region Singleton pattern

		// Singleton pattern: Use volatile on the instance variable. This ensures that
		// the Instance variable doesn't get cached by multiple threads.
		private static volatile PopulationCountingForm m_SingletonInstance = null;

		// Singleton pattern: A single lock object guards the creation of the instance.
		private static volatile object m_SyncRoot = new Object();

		/// <summary>
		/// Gets the singleton instance of the PopulationCountingForm class.
		/// </summary>
		public static PopulationCountingForm Instance
		{
			get
			{
				// Uses a singleton instance. The first lock check is to avoid the cost
				// of obtaining a lock if only using the already-instantiated singleton 
				// instance.
				if (m_SingletonInstance == null)
				{
					// The second null check inside the lock stops two threads that both passed the
					// first check from each creating a form.
					lock (m_SyncRoot)
					{
						if (m_SingletonInstance == null)
						{
							m_SingletonInstance = new PopulationCountingForm();
						}
					}
				}

				return m_SingletonInstance;
			}
		}


		/// <summary>
		/// Private so that Instance is the only way to create the form. It needs
		/// MainFormReference.MainForm to be set before first use.
		/// </summary>
		private PopulationCountingForm()
		{
			InitializeComponent();

			this.VisibleChanged += new EventHandler(OnVisibleChanged);

			// Create and introduce the main navigation panel.
			int width = 500;
			int height = 560;
			// This centres a 500 by 560 area on the main form. With a width of 1200, x is (1200 -
			// 500) / 2 = 350. With a width of 400, x would be -50, so it is clamped to 10.
			int x = (MainFormReference.MainForm.Width - width) / 2;
			if (x < 10)
				x = 10;
			int y = (MainFormReference.MainForm.Height - height) / 2;
			if (y < 10)
				y = 10;
			System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(x, y, width, height);


			// Setting Owner keeps the tool window above the main form and ties it to the main
			// form's lifetime.
			this.Owner = MainFormReference.MainForm;

			PopulationCountingControl peopleCountingControl = new PopulationCountingControl();
			this.IntroduceControl(peopleCountingControl, "Population Counting", "PopulationCountingForm", rectangle, false);
		}


        /// <summary>
        /// Set the visibility of the Population Counting Form.
        /// </summary>
        /// <param name="a_IsVisible"></param>
        public void SetVisibility(bool a_IsVisible)
        {
            if (a_IsVisible)
                this.ShowForm();
            else
                this.HideForm();
        }


        /// <summary>
        /// The form's visibility has changed, update the check field in the 
        /// menu if such has been assigned via SetupObjectInspector().
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // Check the assigned menu item, if any.
            if (m_MenuBarItem != null)
                m_MenuBarItem.Checked = this.Visible;
        }


        /// <summary>
        /// Setup the access for the object inspector form from the parent.
        /// </summary>
        /// <param name="a_MenuBarItem"></param>
        public void SetupObjectInspector(BarCheckItem a_MenuBarItem)
        {
            // This replaces any item assigned earlier. Only the last item passed in is updated.
            m_MenuBarItem = a_MenuBarItem;
        }


		#endregion
	}
}
