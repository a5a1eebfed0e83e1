/*
 * Overlay control that lets the user scroll and zoom a MapControl2D. The arrow buttons call
 * ScrollMap on MyMapControl2D directly. The zoom buttons and ZoomInNextLevel/ZoomOutNextLevel only
 * move the slider, and the slider's change handler sends Maximum minus its value to the map's
 * SetZoomLevel. SetZoomLevel here does the reverse mapping for levels that come from the map. Keys
 * reaching the buttons or slider are forwarded to the map's ReProcessDialogKey.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace LibControls.Maps
{
	/// <summary>
	/// Navigation overlay for MapControl2D: scroll buttons, zoom buttons and a zoom level slider.
	/// </summary>
	public class MapControl2DNavigation : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.SimpleButton	m_LeftButton	;
		private DevExpress.XtraEditors.SimpleButton	m_BackButton	;
		private DevExpress.XtraEditors.SimpleButton	m_RightButton	;
		private DevExpress.XtraEditors.SimpleButton	m_DownButton	;
		private DevExpress.XtraEditors.SimpleButton	m_TopButton		;
		private DevExpress.XtraEditors.SimpleButton	m_ZoomInButton6	;
		private DevExpress.XtraEditors.SimpleButton	m_ZoomOutButton	;
		private DevExpress.XtraEditors.TrackBarControl m_TrackBarControl;
		/// <summary>
		/// Starts null and is assigned from outside after construction; until then, slider changes
		/// reach no map.
		/// </summary>
		public	MapControl2D					MyMapControl2D=null;
		private bool							m_SupressZoomLevelChangedEvent=false;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is disposed here; base.Dispose releases the child
			// controls held in Controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ZoomInButton6 = new DevExpress.XtraEditors.SimpleButton();
			this.m_TopButton = new DevExpress.XtraEditors.SimpleButton();
			this.m_DownButton = new DevExpress.XtraEditors.SimpleButton();
			this.m_RightButton = new DevExpress.XtraEditors.SimpleButton();
			this.m_BackButton = new DevExpress.XtraEditors.SimpleButton();
			this.m_LeftButton = new DevExpress.XtraEditors.SimpleButton();
			this.m_ZoomOutButton = new DevExpress.XtraEditors.SimpleButton();
			this.m_TrackBarControl = new DevExpress.XtraEditors.TrackBarControl();
			((System.ComponentModel.ISupportInitialize)(this.m_TrackBarControl.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ZoomInButton6
			// 
			this.m_ZoomInButton6.AllowFocus = false;
			this.m_ZoomInButton6.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(242)), ((System.Byte)(252)), ((System.Byte)(252)));
			this.m_ZoomInButton6.Appearance.Options.UseBackColor = true;
			this.m_ZoomInButton6.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.m_ZoomInButton6.Image = global::LibControls.Properties.Resources.BlackWhitePlus16x16;
			this.m_ZoomInButton6.Location = new System.Drawing.Point(20, 62);
			this.m_ZoomInButton6.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.m_ZoomInButton6.LookAndFeel.UseDefaultLookAndFeel = false;
			this.m_ZoomInButton6.Name = "m_ZoomInButton6";
			this.m_ZoomInButton6.Size = new System.Drawing.Size(21, 19);
			this.m_ZoomInButton6.TabIndex = 7;
			this.m_ZoomInButton6.TabStop = false;
			this.m_ZoomInButton6.Text = "simpleButton6";
			this.m_ZoomInButton6.Click += new System.EventHandler(this.OnButtonClick);
			this.m_ZoomInButton6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
			this.m_ZoomInButton6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnControlKeyPress);
			this.m_ZoomInButton6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
			// 
			// m_TopButton
			// 
			this.m_TopButton.AllowFocus = false;
			this.m_TopButton.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_TopButton.Appearance.Options.UseBackColor = true;
			this.m_TopButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.m_TopButton.Image = global::LibControls.Properties.Resources.BlackWhiteUpArrow;
			this.m_TopButton.Location = new System.Drawing.Point(15, 4);
			this.m_TopButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.m_TopButton.LookAndFeel.UseDefaultLookAndFeel = false;
			this.m_TopButton.Name = "m_TopButton";
			this.m_TopButton.Size = new System.Drawing.Size(29, 15);
			this.m_TopButton.TabIndex = 6;
			this.m_TopButton.TabStop = false;
			this.m_TopButton.Text = "simpleButton5";
			this.m_TopButton.Click += new System.EventHandler(this.OnButtonClick);
			this.m_TopButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
			this.m_TopButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnControlKeyPress);
			this.m_TopButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
			// 
			// m_DownButton
			// 
			this.m_DownButton.AllowFocus = false;
			this.m_DownButton.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_DownButton.Appearance.Options.UseBackColor = true;
			this.m_DownButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.m_DownButton.Image = global::LibControls.Properties.Resources.BlackWhiteDownArrow;
			this.m_DownButton.Location = new System.Drawing.Point(15, 44);
			this.m_DownButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.m_DownButton.LookAndFeel.UseDefaultLookAndFeel = false;
			this.m_DownButton.Name = "m_DownButton";
			this.m_DownButton.Size = new System.Drawing.Size(29, 15);
			this.m_DownButton.TabIndex = 5;
			this.m_DownButton.TabStop = false;
			this.m_DownButton.Text = "simpleButton4";
			this.m_DownButton.Click += new System.EventHandler(this.OnButtonClick);
			this.m_DownButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
			this.m_DownButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnControlKeyPress);
			this.m_DownButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
			// 
			// m_RightButton
			// 
			this.m_RightButton.AllowFocus = false;
			this.m_RightButton.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_RightButton.Appearance.Options.UseBackColor = true;
			this.m_RightButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.m_RightButton.Image = global::LibControls.Properties.Resources.BlackWhiteRightArrow;
			this.m_RightButton.Location = new System.Drawing.Point(38, 19);
			this.m_RightButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.m_RightButton.LookAndFeel.UseDefaultLookAndFeel = false;
			this.m_RightButton.Name = "m_RightButton";
			this.m_RightButton.Size = new System.Drawing.Size(19, 25);
			this.m_RightButton.TabIndex = 4;
			this.m_RightButton.TabStop = false;
			this.m_RightButton.Text = "simpleButton3";
			this.m_RightButton.Click += new System.EventHandler(this.OnButtonClick);
			this.m_RightButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
			this.m_RightButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnControlKeyPress);
			this.m_RightButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
			// 
			// m_BackButton
			// 
			this.m_BackButton.AllowFocus = false;
			this.m_BackButton.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_BackButton.Appearance.Options.UseBackColor = true;
			this.m_BackButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.m_BackButton.Image = global::LibControls.Properties.Resources.BackButton16x16;
			this.m_BackButton.Location = new System.Drawing.Point(20, 22);
			this.m_BackButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.m_BackButton.LookAndFeel.UseDefaultLookAndFeel = false;
			this.m_BackButton.Name = "m_BackButton";
			this.m_BackButton.Size = new System.Drawing.Size(20, 20);
			this.m_BackButton.TabIndex = 3;
			this.m_BackButton.TabStop = false;
			this.m_BackButton.Text = "simpleButton1";
			this.m_BackButton.Click += new System.EventHandler(this.OnButtonClick);
			this.m_BackButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
			this.m_BackButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnControlKeyPress);
			this.m_BackButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
			// 
			// m_LeftButton
			// 
			this.m_LeftButton.AllowFocus = false;
			this.m_LeftButton.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_LeftButton.Appearance.Options.UseBackColor = true;
			this.m_LeftButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.m_LeftButton.Image = global::LibControls.Properties.Resources.BlackWhiteLeftArrow;
			this.m_LeftButton.Location = new System.Drawing.Point(1, 19);
			this.m_LeftButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.m_LeftButton.LookAndFeel.UseDefaultLookAndFeel = false;
			this.m_LeftButton.Name = "m_LeftButton";
			this.m_LeftButton.Size = new System.Drawing.Size(19, 25);
			this.m_LeftButton.TabIndex = 2;
			this.m_LeftButton.TabStop = false;
			this.m_LeftButton.Text = "simpleButton2";
			this.m_LeftButton.Click += new System.EventHandler(this.OnButtonClick);
			this.m_LeftButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
			this.m_LeftButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnControlKeyPress);
			this.m_LeftButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
			// 
			// m_ZoomOutButton
			// 
			this.m_ZoomOutButton.AllowFocus = false;
			this.m_ZoomOutButton.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(242)), ((System.Byte)(252)), ((System.Byte)(252)));
			this.m_ZoomOutButton.Appearance.Options.UseBackColor = true;
			this.m_ZoomOutButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.m_ZoomOutButton.Image = global::LibControls.Properties.Resources.BlackWhiteMinus16x16;
			this.m_ZoomOutButton.Location = new System.Drawing.Point(20, 164);
			this.m_ZoomOutButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.m_ZoomOutButton.LookAndFeel.UseDefaultLookAndFeel = false;
			this.m_ZoomOutButton.Name = "m_ZoomOutButton";
			this.m_ZoomOutButton.Size = new System.Drawing.Size(21, 19);
			this.m_ZoomOutButton.TabIndex = 8;
			this.m_ZoomOutButton.TabStop = false;
			this.m_ZoomOutButton.Text = "simpleButton7";
			this.m_ZoomOutButton.Click += new System.EventHandler(this.OnButtonClick);
			this.m_ZoomOutButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
			this.m_ZoomOutButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnControlKeyPress);
			this.m_ZoomOutButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
			// 
			// m_TrackBarControl
			// 
			this.m_TrackBarControl.EditValue = null;
			this.m_TrackBarControl.Location = new System.Drawing.Point(10, 82);
			this.m_TrackBarControl.Name = "m_TrackBarControl";
			this.m_TrackBarControl.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(242)), ((System.Byte)(252)), ((System.Byte)(252)));
			this.m_TrackBarControl.Properties.Appearance.Options.UseBackColor = true;
			this.m_TrackBarControl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.m_TrackBarControl.Properties.LargeChange = 1;
			this.m_TrackBarControl.Properties.Maximum = 11;
			this.m_TrackBarControl.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.m_TrackBarControl.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.m_TrackBarControl.Size = new System.Drawing.Size(42, 81);
			this.m_TrackBarControl.TabIndex = 0;
			this.m_TrackBarControl.EditValueChanged += new System.EventHandler(this.m_TrackBarControl_EditValueChanged);
			this.m_TrackBarControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnControlKeyPress);
			this.m_TrackBarControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
			this.m_TrackBarControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnControlKeyPress);
			this.m_TrackBarControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
			// 
			// MapControl2DNavigation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(220)), ((System.Byte)(220)), ((System.Byte)(220)));
			this.Controls.Add(this.m_ZoomOutButton);
			this.Controls.Add(this.m_ZoomInButton6);
			this.Controls.Add(this.m_TopButton);
			this.Controls.Add(this.m_DownButton);
			this.Controls.Add(this.m_RightButton);
			this.Controls.Add(this.m_BackButton);
			this.Controls.Add(this.m_LeftButton);
			this.Controls.Add(this.m_TrackBarControl);
			this.Name = "MapControl2DNavigation";
			this.Size = new System.Drawing.Size(64, 190);
			((System.ComponentModel.ISupportInitialize)(this.m_TrackBarControl.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public MapControl2DNavigation()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// This runs after InitializeComponent so the slider already exists when its start
			// value is set.
			Initialize();
		}
		/// <summary>
		/// Slider value 3 corresponds to map level 8 when Maximum is 11; MyMapControl2D is still
		/// null here, so the map is not told.
		/// </summary>
		private void	Initialize()
		{
			m_TrackBarControl.EditValue=3;
		}

		private void OnButtonClick(object sender, System.EventArgs e)
		{
			if ( sender==m_ZoomInButton6 )
			{
				int zoomlevel =Convert.ToInt32(m_TrackBarControl.EditValue);
				// The slider stops at Maximum (11), so a click with the slider at 11 changes
				// nothing.
				if ( zoomlevel<m_TrackBarControl.Properties.Maximum )
				{
					m_TrackBarControl.EditValue=(zoomlevel+1);
				}
			}

			if ( sender==m_ZoomOutButton )
			{
				int zoomlevel =Convert.ToInt32(m_TrackBarControl.EditValue);
				// The slider is not taken below zero by this path.
				if ( zoomlevel>0 )
				{
					m_TrackBarControl.EditValue=(zoomlevel-1);
				}
			}

			// MyMapControl2D must be set before the arrow buttons are clicked.
			if ( sender==m_LeftButton )
				MyMapControl2D.ScrollMap(Keys.Left);

			if ( sender==m_RightButton )
				MyMapControl2D.ScrollMap(Keys.Right);

			if ( sender==m_TopButton )
				MyMapControl2D.ScrollMap(Keys.Up);

			if ( sender==m_DownButton )
				MyMapControl2D.ScrollMap(Keys.Down);
		}

		private void m_TrackBarControl_EditValueChanged(object sender, System.EventArgs e)
		{
			// SetZoomLevel raises this flag so that a level coming from the map is not sent back
			// to it.
			if ( m_SupressZoomLevelChangedEvent )
				return;

			DevExpress.XtraEditors.TrackBarControl trackBarControl = 
				sender as DevExpress.XtraEditors.TrackBarControl;
			if ( trackBarControl==null )
				return;

			// For example, slider 3 with Maximum 11 sends map level 8, and slider 11 sends map
			// level 0.
			int zoomlevel =Convert.ToInt32(trackBarControl.EditValue);
			if ( MyMapControl2D!=null )
				MyMapControl2D.SetZoomLevel(m_TrackBarControl.Properties.Maximum-zoomlevel);
		}
		protected override bool ProcessDialogKey(Keys a_KeyData)
		{
			// Dialog keys go to the map, and its result decides whether the key counts as
			// processed here.
			return MyMapControl2D.ReProcessDialogKey(a_KeyData);
		}
		private void OnControlKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			MyMapControl2D.ReProcessDialogKey(e.KeyData);
			// Key down, press and up are all marked handled so the buttons and slider never act on
			// keys themselves.
			e.Handled=true;
		}

		private void OnControlKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled=true;
		}

		private void OnControlKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			e.Handled=true;
		}

		public void SetZoomLevel(int a_ZoomLevel)
		{
			// This turns a map level into a slider position, the reverse of the change handler.
			int zoomlevel = (m_TrackBarControl.Properties.Maximum-a_ZoomLevel);
			// For example, map level 8 gives slider position 3. If the slider is already there,
			// nothing is assigned.
			if ( zoomlevel!=Convert.ToInt32(m_TrackBarControl.EditValue) )
			{
				// Between these two lines the change handler returns at once, so this position is
				// not forwarded to the map again.
				m_SupressZoomLevelChangedEvent=true;
				m_TrackBarControl.EditValue=zoomlevel;
				m_SupressZoomLevelChangedEvent=false;
			}
		}	
		public void ZoomInNextLevel()
		{	
			// For example, slider 10 becomes 11, while slider 11 would give 12 and is left
			// unchanged. A real change reaches the map through the slider's change handler.
			int zoomlevel = (Convert.ToInt32(m_TrackBarControl.EditValue)+1);
			if ( zoomlevel <= m_TrackBarControl.Properties.Maximum )
				m_TrackBarControl.EditValue=zoomlevel;
		}
		public void ZoomOutNextLevel()
		{
			// Slider 0 stays at 0. Any other value steps down by one, and the change handler
			// forwards the new level to the map.
			int zoomlevel = (Convert.ToInt32(m_TrackBarControl.EditValue)-1);
			if ( zoomlevel >=0 )
				m_TrackBarControl.EditValue=zoomlevel;
		}
	}
}
