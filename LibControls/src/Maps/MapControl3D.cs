/*
 * Shows a linked 2D map as a 3D scene inside an OpenGL control, with a DevExpress menu bar above
 * and a status bar below. The parameterless constructor runs the designer setup and then
 * InitializeMap, so the view is orthographic and in rotate mode. The constructor that takes a
 * MapControl2D stores it and builds the scene once through RenderMap. RenderMap first asks the 2D
 * map for a 3D surface. If the 2D map declines or throws, RenderMap instead drapes the map image
 * over a flat square. Each Paint makes the OpenGL context current and redraws everything in
 * GraphicObjects.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using LibInterfaces;
using LibSharedHelpers;
using LibPointCollections;
using LibOpenGL;
using LibCore;
using LibCore.Data;

namespace LibControls.Maps
{
	//##################################################################################################################
	public class MapControl3D : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		// Data members ---------------------------------------------------------------------------------------------
		private LibOpenGL.OpenGLControl m_OpenGLControl;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;

		private MapControl2D m_LinkedMapControl2D;
		// Construction/Destruction ------------------------------------------------
		protected override void Dispose(bool disposing )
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
			this.components = new System.ComponentModel.Container();
			this.m_OpenGLControl = new LibOpenGL.OpenGLControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// m_OpenGLControl
			// 
			this.m_OpenGLControl.AmbientLight = new float[] {
				0.1F,
				0.1F,
				0.1F,
				1F};
			this.m_OpenGLControl.BackFaceCulling = false;
			this.m_OpenGLControl.BackgroundMode = LibOpenGL.OpenGLControl.BackgroundTypeEnum.BlackSolid;
			this.m_OpenGLControl.ChordalErr = 0.1F;
			this.m_OpenGLControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_OpenGLControl.EdgeWeight = 2F;
			this.m_OpenGLControl.FieldOfView = 60F;
			this.m_OpenGLControl.Location = new System.Drawing.Point(0, 24);
			this.m_OpenGLControl.MainLightDiffuse = new float[] {
				0.75F,
				0.75F,
				0.75F,
				1F};
			this.m_OpenGLControl.Name = "m_OpenGLControl";
			this.m_OpenGLControl.PanButtonDown = false;
			this.m_OpenGLControl.PointSize = 4F;
			this.m_OpenGLControl.ProjectionMode = LibOpenGL.OpenGLControl.ProjectionTypeEnum.Orthographic;
			this.m_OpenGLControl.RotateButtonDown = false;
			this.m_OpenGLControl.ShadingMode = LibOpenGL.OpenGLControl.ShadingTypeEnum.FlatWireframe;
			this.m_OpenGLControl.ShadowMode = LibOpenGL.OpenGLControl.ShadowTypeEnum.Disable;
			this.m_OpenGLControl.ShowBoundingBox = false;
			this.m_OpenGLControl.ShowLabels = true;
			this.m_OpenGLControl.ShowLegend = true;
			this.m_OpenGLControl.ShowLights = false;
			this.m_OpenGLControl.ShowNodes = false;
			this.m_OpenGLControl.ShowNormals = true;
			this.m_OpenGLControl.ShowOrigin = false;
			this.m_OpenGLControl.ShowProgress = true;
			this.m_OpenGLControl.ShowUCSIcon = true;
			this.m_OpenGLControl.SideLightDiffuse = new float[] {
				0.2F,
				0.2F,
				0.2F,
				1F};
			this.m_OpenGLControl.Size = new System.Drawing.Size(493, 451);
			this.m_OpenGLControl.TabIndex = 0;
			this.m_OpenGLControl.WireframeWeight = 1.5F;
			this.m_OpenGLControl.ZoomButtonDown = false;
			this.m_OpenGLControl.ZoomWindowButtonDown = false;
			this.m_OpenGLControl.Paint += new System.Windows.Forms.PaintEventHandler(this.OnOpenGLControlPaint);
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																			 this.bar2,
																			 this.bar3});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 0;
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar2
			// 
			this.bar2.BarName = "Custom 3";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Custom 3";
			// 
			// bar3
			// 
			this.bar3.BarName = "Custom 4";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Custom 4";
			// 
			// MapControl3D
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_OpenGLControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "MapControl3D";
			this.Size = new System.Drawing.Size(493, 497);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);

		}

	//------------------------------------------------------------------------------------	
		public MapControl3D()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because it overrides the designer value
			// RotateButtonDown = false with true and needs m_OpenGLControl to exist.
			InitializeMap();
		}

		//------------------------------------------------------------------------------------
		public MapControl3D(MapControl2D a_LinkedMapControl2D) : this()
		{
			m_LinkedMapControl2D = a_LinkedMapControl2D;
			// RenderMap is called only here, so the scene is built once and later changes to the
			// 2D map do not reach this view.
			RenderMap();
		}
		//------------------------------------------------------------------------------------	
		private void InitializeMap()
		{
			m_OpenGLControl.ProjectionMode = LibOpenGL.OpenGLControl.ProjectionTypeEnum.Orthographic;
			m_OpenGLControl.RotateButtonDown = true;
			m_OpenGLControl.SetRotateCursor();
			m_OpenGLControl.ShowLights = false;
		}
		//------------------------------------------------------------------------------------	
		private void OnOpenGLControlPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// OpenGL draws into whichever context is current, so it is made current before
			// DrawScene on every paint.
			m_OpenGLControl.MakeRenderingContextCurrent();
			m_OpenGLControl.DrawScene(1.0f);
		}
		//------------------------------------------------------------------------
		private void RenderMap()
		{
			// The parameterless constructor leaves this null, and then nothing is added to the
			// scene.
			if (m_LinkedMapControl2D == null)
				return;

			bool useFeatureGeometry = false;
			G3Surface tmpSurface = new G3Surface();
			// Any exception from the provider is swallowed, and useFeatureGeometry stays false, so
			// a failure falls back to the image.
			try 
			{
				useFeatureGeometry = m_LinkedMapControl2D.Provide3DMapSurfaceMethod(m_LinkedMapControl2D, tmpSurface);
			}
			catch
			{
			}

			if (!useFeatureGeometry)
			{
				// The map image is scaled to 1024×1024 whatever its own size, and the copy is
				// disposed once the texture is built from it.
				Bitmap imageCopy = new Bitmap(m_LinkedMapControl2D.MapImage, 1024, 1024);
				OpenGLTexture2D texImage = new OpenGLTexture2D(imageCopy);
				imageCopy.Dispose();
				// The quad spans -50..50 in x and y at z = 0, with corners listed top-left,
				// top-right, bottom-right, bottom-left. For example, corner (-50, 50) gets texture
				// coordinate (0, 1), so v = 1 lies at the top edge.
				G3QuadWithTexture backImage = new G3QuadWithTexture(
					new float[]{ -50, 50, 0.0f},
					new float[] {50.0f, 50.0f, 0.0f},
					new float[]{ 50.0f, -50.0f, 0.0f},
					new float[]{-50.0f, -50.0f, 0.0f},
					texImage,
					new float[] {0,1,0},
					new float[] {1,1,0},
					new float[] {1,0,0},
					new float[] {0,0,0});
				m_OpenGLControl.GraphicObjects.Add(backImage);
			}
			else
			{
				// The surface is added only when the provider returned true, and it was filled by
				// that same call.
				m_OpenGLControl.GraphicObjects.Add(tmpSurface);
			}
		}
	}
}
	//##################################################################################################################
