/*
 * A user control that shows the MapPoint ActiveX control docked to fill it, opens the map for the
 * saved region and leaves only the Navigation toolbar visible. The constructor runs the designer
 * layout and then CustomInitialization. If either throws, the control field is set to null and an
 * error is logged, so each later handler checks it first. The hosted control is disposed when the
 * application exits or when this control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LibCore;
using LibCore.Units;
using LibCore.Geo;
using LibControls;

namespace LibMapPoint
{
	public class RoadMap : System.Windows.Forms.UserControl
	{
        #region Private Members

        private AxMapPoint.AxMappointControl m_MapPointControl;
        private System.Windows.Forms.ImageList m_ToolbarImageListLarge;
        private System.Windows.Forms.ImageList m_ToolbarImageListSmall;
		private System.ComponentModel.IContainer components = null;
		private MapPoint.Map m_MapRegion = null;

        #endregion

        #region Constructor(s)/Deconstructor(s)

        public RoadMap()
		{
			try
			{ 
				InitializeComponent();
				CustomInitialization();
			}
			catch
			{
				// Setting the field to null makes Dispose, OnApplicationExit and the Leave handler
				// skip the failed control.
				m_MapPointControl = null;

				Log.Error("Cannot Create Map Control.");
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(m_MapPointControl != null)
				{
					m_MapPointControl.Dispose();
				}

				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadMap));
            this.m_MapPointControl = new AxMapPoint.AxMappointControl();
            this.m_ToolbarImageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.m_ToolbarImageListSmall = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_MapPointControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_MapPointControl
            // 
            this.m_MapPointControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MapPointControl.Enabled = true;
            this.m_MapPointControl.Location = new System.Drawing.Point(0, 0);
            this.m_MapPointControl.Name = "m_MapPointControl";
            this.m_MapPointControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_MapPointControl.OcxState")));
            this.m_MapPointControl.Size = new System.Drawing.Size(512, 496);
            this.m_MapPointControl.TabIndex = 0;
            this.m_MapPointControl.Leave += new System.EventHandler(this.m_MapPointControl_Leave);
            // 
            // m_ToolbarImageListLarge
            // 
            this.m_ToolbarImageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ToolbarImageListLarge.ImageStream")));
            this.m_ToolbarImageListLarge.TransparentColor = System.Drawing.Color.Fuchsia;
            this.m_ToolbarImageListLarge.Images.SetKeyName(0, "");
            this.m_ToolbarImageListLarge.Images.SetKeyName(1, "");
            this.m_ToolbarImageListLarge.Images.SetKeyName(2, "");
            this.m_ToolbarImageListLarge.Images.SetKeyName(3, "");
            this.m_ToolbarImageListLarge.Images.SetKeyName(4, "");
            // 
            // m_ToolbarImageListSmall
            // 
            this.m_ToolbarImageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ToolbarImageListSmall.ImageStream")));
            this.m_ToolbarImageListSmall.TransparentColor = System.Drawing.Color.Fuchsia;
            this.m_ToolbarImageListSmall.Images.SetKeyName(0, "");
            this.m_ToolbarImageListSmall.Images.SetKeyName(1, "");
            this.m_ToolbarImageListSmall.Images.SetKeyName(2, "");
            this.m_ToolbarImageListSmall.Images.SetKeyName(3, "");
            this.m_ToolbarImageListSmall.Images.SetKeyName(4, "");
            // 
            // RoadMap
            // 
            this.Controls.Add(this.m_MapPointControl);
            this.Name = "RoadMap";
            this.Size = new System.Drawing.Size(512, 496);
            ((System.ComponentModel.ISupportInitialize)(this.m_MapPointControl)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods

        private void CustomInitialization()
        {
            if (m_MapPointControl == null)
                return;

            // hook application exit events
            Application.ApplicationExit += new EventHandler(OnApplicationExit);

            // On failure CreateRegionalMap shows its own error message and returns null.
            m_MapRegion = MapPointHelper.CreateRegionalMap(m_MapPointControl);

            m_MapPointControl.BorderStyle = MapPoint.GeoMapBorderStyle.geoBorderNone;
            m_MapPointControl.PaneState = MapPoint.GeoPaneState.geoPaneToolbars;

            // Hide all Toolbars except for Navigation
            MapPoint.Toolbars toolbars = m_MapPointControl.Toolbars;
            // Every toolbar is hidden first, then the one whose name is exactly "Navigation" is
            // shown again.
            foreach (MapPoint.Toolbar toolbar in toolbars)
            {
                toolbar.Visible = false;

                if (toolbar.Name == "Navigation")
                    toolbar.Visible = true;
            }
        }

		#endregion

		#region Event Handlers

		private void OnApplicationExit(object a_Sender, EventArgs a_EventArgs)
		{
            if (m_MapPointControl != null)
			{
                // Dispose is skipped when the control is already being disposed.
                if (!m_MapPointControl.Disposing)
                {
                    m_MapPointControl.Dispose();
                }
			}
		}

		private void m_MapPointControl_Leave(object sender, System.EventArgs e)
		{
			if(m_MapPointControl != null)
			{
				// Marking the active map as saved before focus leaves it.
				m_MapPointControl.ActiveMap.Saved = true;
			}
		}

		#endregion
	}
}
