/*
 * Shows a map drawn by a tree of layer plugins and turns keys, wheel and mouse into panning and
 * zooming. Every view change goes through m_MapCenter and m_Step. SetZoomLevel, SetMapCenter,
 * MoveByPixels and resizing rebuild m_CoordinateSystem in SetupCoordinateSystem, which hands it to
 * the root layer and calls ForceRedraw. OnPaint draws a cached bitmap of the layers and renders it
 * again once ForceRedraw or a LayerChanged event has dropped it. In CursorTool mode, mouse events
 * go to the first editable sublayer that takes them; moves with no button held feed the Map
 * Inspector.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibInterfaces;
using LibPluginEngine;
using LibPluginInterfaces;
using LibPluginInterfaces.Layer;
using LibPointCollections.CoordinateSystems;
using LibControls.Maps.CursorTools;

namespace LibControls.Maps
{
	//##################################################################################################################
	/// <summary>
	/// The 2D map: holds the lat/lon coordinate system sized to the control (one pixel per point),
	/// the root layer MainLayer, and pans and zooms by changing the coordinate system.
	/// Zoom level 0 is the closest view; each level doubles the step (degrees per pixel).
	/// </summary>
	public class MapControl2D : UserControl, ISupportInitialize
	{
		#region Definitions ---------------------------------------------------------------------------------------------
		/// <summary>
		/// Chosen only through ActiveCursorTool. Pan drags the image and recentres on release.
		/// ZoomOut recentres on the clicked point and widens one level. CursorTool forwards mouse
		/// events to editable layers, and Normal adds nothing.
		/// </summary>
		public enum MapModes
		{
			Normal,
			Pan,
			ZoomOut,
			CursorTool
		}

		/// <summary>
		/// Levels run from 0 to 11, so the widest step is c_ZoomLevel0Step * 2^11 = 0.1 / 2048 *
		/// 2048 = 0.1 degree per pixel.
		/// </summary>
		private const int c_MaxZoomLevel = 11;
		/// <summary>Degrees per pixel at zoom level 0.</summary>
		private const double c_ZoomLevel0Step = 0.1 / 2048.0;
		private const string c_MainLayerImplementor = "LibLayerPlugins.Layer";

		#endregion

		#region Constructors --------------------------------------------------------------------------------------------
		public MapControl2D()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;

			m_Navigation = new MapControl2DNavigation();
			// The navigation panel sits in the top-left corner and holds a reference back to this
			// map; its zoom display is updated whenever the level changes.
			m_Navigation.Location = new Point(4, 4);
			m_Navigation.MyMapControl2D = this;
			Controls.Add(m_Navigation);

			m_ProgressBar = new ProgressBar();
			m_ProgressBar.Dock = DockStyle.Bottom;
			m_ProgressBar.Height = 8;
			m_ProgressBar.Visible = false;
			Controls.Add(m_ProgressBar);

			// Field initialisers have already set the centre and the level-8 step, so this call
			// gives the map a coordinate system from construction on.
			SetupCoordinateSystem();
		}

		#endregion

		#region Properties ----------------------------------------------------------------------------------------------
		/// <summary>
		/// The root layer; created on first use through the plugin manager (LibLayerPlugins.Layer).
		/// Every layer added to the map is a sublayer of it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ILayerPlugin MainLayer
		{
			get
			{
				// Created lazily. If the plugin cannot be made, null is returned and an error
				// logged on every access until creation succeeds, so callers must check for null.
				if (m_MainLayer == null)
				{
					m_MainLayer = PluginManager.Instance.GetPluginInstance(typeof(ILayerPlugin), c_MainLayerImplementor) as ILayerPlugin;
					if (m_MainLayer == null)
					{
						Log.Error("Cannot create the main map layer " + c_MainLayerImplementor);
						return null;
					}
					m_MainLayer.Name = "Main Layer";
					// The root layer gets the map, the current coordinate system and a
					// LayerChanged subscription, which Dispose removes.
					m_MainLayer.MapControl2D = this;
					m_MainLayer.CoordinateSystem = m_CoordinateSystem;
					m_MainLayer.LayerChanged += new EventHandler(OnMainLayerChanged);
				}
				return m_MainLayer;
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Pixel to lat/lon transform of the map. Setting it shows that extent and step.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LatLonCoordinateSystem CoordinateSystem
		{
			get { return m_CoordinateSystem; }
			set
			{
				// A null value is ignored. The given object is kept as it is rather than rebuilt
				// from the control size. The zoom level is only the level nearest its step, while
				// m_Step keeps the exact value, so later rebuilds keep that scale.
				if (value == null)
					return;
				m_MapCenter = (LatLon)value.CenterLocation;
				m_Step = value.Step;
				m_ZoomLevel = GetZoomLevel(m_Step);
				m_Navigation.SetZoomLevel(m_ZoomLevel);
				m_CoordinateSystem = value;
				OnCoordinateSystemChanged();
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LatLon MapCenter
		{
			get { return m_MapCenter; }
			set { SetMapCenter(value); }
		}
		//-------------------------------------------------------------------------------------------------------------
/// <summary>
		/// Margin in pixels by which the drawn map extends beyond each side of the control.
		/// </summary>
		public float Offset
		{
			get { return m_Offset; }
			// The margin widens the coordinate system on every side, so the system must be
			// rebuilt.
			set { m_Offset = value; SetupCoordinateSystem(); }
		}
		//-------------------------------------------------------------------------------------------------------------
		public bool ProcessMessages
		{
			get { return m_ProcessMessages; }
			set { m_ProcessMessages = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// When set, the coordinate system follows the control's size (same centre and step).
		/// </summary>
		public bool Resizing
		{
			get { return m_Resizing; }
			set { m_Resizing = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		[Browsable(false)]
		public bool IsMouseUp
		{
			// Under Mono a click that closes a popup menu reaches the map without its mouse up.
			get { return m_IsMouseUp || MouseButtons == MouseButtons.None; }
		}
		//-------------------------------------------------------------------------------------------------------------
/// <summary>
		/// The selected cursor tool; its map mode decides what the mouse does on the map.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CursorTool ActiveCursorTool
		{
			get { return m_ActiveCursorTool; }
			set
			{
				// Null returns to Normal mode and the default cursor.
				m_ActiveCursorTool = value;
				m_MapMode = (value != null) ? value.MapMode : MapModes.Normal;
				Cursor = (value != null) ? value.Cursor : Cursors.Default;
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ActiveDataLayerName
		{
			get { return m_ActiveDataLayerName; }
			set { m_ActiveDataLayerName = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// While set, the map is not redrawn; clearing it redraws.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InSuppressedState
		{
			get { return m_InSuppressedState; }
			set
			{
				// Setting the flag only stops drawing; clearing it redraws at once so changes made
				// in the meantime show up.
				m_InSuppressedState = value;
				if (!value)
					ForceRedraw();
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Set while the map is used to render images off screen; the screen is not repainted then.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InImageFactoryMode
		{
			get { return m_InImageFactoryMode; }
			set { m_InImageFactoryMode = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// The last image drawn on screen.
		/// </summary>
		[Browsable(false)]
		public Bitmap MapImage
		{
			get
			{
				// Rendered on the first read after ForceRedraw or a layer change dropped the
				// cached image; the same bitmap is returned until that happens again.
				if (m_MapImage == null)
					m_MapImage = RenderMap(m_CoordinateSystem);
				return m_MapImage;
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LookupPlacePrototype LookupPlaceMethod
		{
			get { return m_LookupPlaceMethod; }
			set { m_LookupPlaceMethod = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Provide3DMapSurfacePrototype Provide3DMapSurfaceMethod
		{
			get { return m_Provide3DMapSurfaceMethod; }
			set { m_Provide3DMapSurfaceMethod = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// The study the map shows (LibPropagation.MacroPropagationStudy; kept as object, LibControls
		/// sits below LibPropagation).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object MacroPropagationStudy
		{
			get { return m_MacroPropagationStudy; }
			set { m_MacroPropagationStudy = value; }
		}

		#endregion

		#region Public Methods ------------------------------------------------------------------------------------------
		public void BeginInit()
		{
			// While set, SetupCoordinateSystem does nothing, so properties set during
			// initialisation, such as Offset, do not each trigger a rebuild; EndInit rebuilds
			// once.
			m_InInit = true;
		}
		//-------------------------------------------------------------------------------------------------------------
		public void EndInit()
		{
			m_InInit = false;
			SetupCoordinateSystem();
		}
		//-------------------------------------------------------------------------------------------------------------
		public void SetMapCenter(LatLon a_MapCenter)
		{
			m_MapCenter = a_MapCenter;
			SetupCoordinateSystem();
		}
		//-------------------------------------------------------------------------------------------------------------
		public void SetMapCenterAndZoomLevel(LatLon a_MapCenter, int a_ZoomLevel)
		{
			// The centre is stored without a rebuild; SetZoomLevel then builds the system once
			// with both new values.
			m_MapCenter = a_MapCenter;
			SetZoomLevel(a_ZoomLevel);
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// 0 is the closest view, c_MaxZoomLevel the widest.
		/// </summary>
		public void SetZoomLevel(int a_ZoomLevel)
		{
			// Out-of-range levels are clamped. Example: level 3 gives a step of c_ZoomLevel0Step *
			// 8 = 0.1 / 256 degree per pixel; -2 becomes 0.
			m_ZoomLevel = Math.Max(0, Math.Min(c_MaxZoomLevel, a_ZoomLevel));
			m_Step = c_ZoomLevel0Step * Math.Pow(2, m_ZoomLevel);
			m_Navigation.SetZoomLevel(m_ZoomLevel);
			SetupCoordinateSystem();
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Moves the view a quarter of its size in the direction of the arrow key.
		/// </summary>
		public void ScrollMap(Keys a_Direction)
		{
			int dx = 0, dy = 0;
			switch (a_Direction)
			{
				// A quarter of the client size, by integer division. Example: scrolling a
				// 400-pixel-wide map Left moves 100 pixels, so the centre longitude drops by 100 *
				// m_Step. Keys other than the four arrows do nothing.
				case Keys.Left:  dx = -ClientSize.Width / 4; break;
				case Keys.Right: dx = ClientSize.Width / 4; break;
				case Keys.Up:    dy = -ClientSize.Height / 4; break;
				case Keys.Down:  dy = ClientSize.Height / 4; break;
				default: return;
			}
			MoveByPixels(dx, dy);
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Arrow keys scroll, + and - zoom. Returns true when the key was used.
		/// </summary>
		public bool ReProcessDialogKey(Keys a_KeyData)
		{
			// Modifier bits are masked off, so Shift+Left scrolls as well. + lowers the level
			// (closer view) and - raises it. Both report the key as used even when the level is
			// already clamped at 0 or 11.
			switch (a_KeyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					ScrollMap(a_KeyData & Keys.KeyCode);
					return true;
				case Keys.Add:
				case Keys.Oemplus:
					SetZoomLevel(m_ZoomLevel - 1);
					return true;
				case Keys.Subtract:
				case Keys.OemMinus:
					SetZoomLevel(m_ZoomLevel + 1);
					return true;
			}
			return false;
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Creates the catalogue layer of that name (MapLayersManager) and adds it to the map.
		/// </summary>
		public ILayerPlugin CreateAndAddLayerToMap(string a_LayerName)
		{
			// The catalogue descriptor creates the layer and adds it to this map; the layer then
			// gets the current coordinate system. An unknown name is logged and gives null.
			MapLayerDescriptor descriptor = MapLayersManager.Instance.GetLayerDescriptor(a_LayerName);
			if (descriptor == null)
			{
				Log.Error("Unknown map layer " + a_LayerName);
				return null;
			}
			ILayerPlugin layer = descriptor.CreateAndAddLayerToMap(this);
			if (layer != null)
				layer.CoordinateSystem = m_CoordinateSystem;
			return layer;
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Adds a layer by its plugin implementor name (e.g. "LibLayerPlugins.RadioLayer").
		/// </summary>
		public ILayerPlugin AddLayer(string a_PluginImplementorName)
		{
			// No data source: the parameter array carries null in second place.
			return AddLayer(new object[] { a_PluginImplementorName, null });
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Adds a layer from a catalogue entry: { plugin implementor name, DataSource }.
		/// </summary>
		public ILayerPlugin AddLayer(object[] a_LayerParameters)
		{
			// Reading MainLayer creates the root layer if needed; without a root layer, no layer
			// can be added.
			if (a_LayerParameters == null || a_LayerParameters.Length < 1 || MainLayer == null)
				return null;

			string implementor = a_LayerParameters[0] as string;
			// A second entry that is not a DataSource is treated as none.
			DataSource dataSource = (a_LayerParameters.Length > 1) ? a_LayerParameters[1] as DataSource : null;
			IPlugin plugin = PluginManager.Instance.GetPluginInstance(typeof(ILayerPlugin), implementor);
			ILayerPlugin layer = plugin as ILayerPlugin;
			if (layer == null)
			{
				Log.Error("Cannot create Layer " + implementor);
				return null;
			}
			try
			{
				// The layer knows its map before Initialize runs. If Initialize returns false, the
				// method returns null, unlogged and without adding the layer. The root layer is
				// then used as an IList of sublayers; if it is not one, the cast throws and the
				// catch logs and returns null.
				layer.MapControl2D = this;
				if (!plugin.Initialize(new object[] { dataSource }))
					return null;
				layer.MapControl2D = this;
				((IList)MainLayer).Add(layer);
				layer.CoordinateSystem = m_CoordinateSystem;
			}
			catch (Exception exc)
			{
				Log.Error("Cannot create Layer " + implementor, exc);
				return null;
			}
			ForceRedraw();
			return layer;
		}
		//-------------------------------------------------------------------------------------------------------------
		public void ForceRedraw()
		{
			// Drops the cached image. The root layer is told to redraw only when drawing is not
			// suppressed, and the screen is invalidated only outside image-factory mode.
			m_MapImage = null;
			if (m_MainLayer != null && !m_InSuppressedState)
				m_MainLayer.ForceRedraw();
			if (!m_InImageFactoryMode)
				Invalidate();
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Draws the map's layers for another coordinate system (its point counts give the image size).
		/// </summary>
		public Image GetMapImage(LatLonCoordinateSystem a_CoordinateSystem)
		{
			// Returns a new bitmap on each call, not the cached MapImage; it is not kept here, so
			// the caller owns it.
			return RenderMap(a_CoordinateSystem);
		}
		//-------------------------------------------------------------------------------------------------------------
		public Image GetCurrentMapImage()
		{
			return RenderMap(m_CoordinateSystem);
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Shows the progress of a layer's background work; 0 hides the bar.
		/// </summary>
		public void SetMapProgressBar(int a_Percent)
		{
			// Layers may report from worker threads. The call is re-posted to the UI thread with
			// BeginInvoke and returns without waiting.
			if (InvokeRequired)
			{
				BeginInvoke(new Action<int>(SetMapProgressBar), a_Percent);
				return;
			}
			int percent = Math.Max(0, Math.Min(100, a_Percent));
			m_ProgressBar.Value = percent;
			// Clamped to 0..100 and shown only strictly between, so both 0 and 100 hide the bar.
			// Example: 150 becomes 100 and hides it.
			m_ProgressBar.Visible = percent > 0 && percent < 100;
		}
		//-------------------------------------------------------------------------------------------------------------
/// <summary>
		/// The point of the map shown at a pixel (control coordinates).
		/// </summary>
		private LatLon GetLatLon(Point a_Pixel)
		{
			// The coordinate system includes the Offset margin, so control pixel (0, 0) is point
			// (Offset, Offset) in it; the offset is truncated to whole pixels.
			return (LatLon)m_CoordinateSystem.GetCoordinate(new Point(a_Pixel.X + (int)m_Offset, a_Pixel.Y + (int)m_Offset));
		}

		#endregion

		#region Implementation ------------------------------------------------------------------------------------------
		private static int GetZoomLevel(double a_Step)
		{
			// The inverse of the step formula, rounded to the nearest level and clamped. Example:
			// a step of c_ZoomLevel0Step * 300 gives log2(300) = 8.23, so level 8.
			int level = (int)Math.Round(Math.Log(a_Step / c_ZoomLevel0Step, 2));
			return Math.Max(0, Math.Min(c_MaxZoomLevel, level));
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Builds the coordinate system from centre, step and control size.
		/// </summary>
		private void SetupCoordinateSystem()
		{
			if (m_InInit)
				return;
			// Both sides get the margin. The size is at least 2, so the extent spans at least one
			// step.
			int width = Math.Max(2, ClientSize.Width + 2 * (int)m_Offset);
			int height = Math.Max(2, ClientSize.Height + 2 * (int)m_Offset);
			// n points span n - 1 steps. Example: a 400 x 300 client with no offset at level 8
			// (0.0125 degree per pixel) gives extents of 399 * 0.0125 = 4.9875 and 299 * 0.0125 =
			// 3.7375 degrees around m_MapCenter.
			LatLonBoundingBox extent = new LatLonBoundingBox(m_MapCenter, m_Step * (width - 1), m_Step * (height - 1));
			// A new object every time. RenderMap tells the map's own system from another one by
			// reference, and a system set through the CoordinateSystem property is replaced at the
			// next rebuild.
			m_CoordinateSystem = new LatLonCoordinateSystem(extent, m_Step);
			OnCoordinateSystemChanged();
		}
		//-------------------------------------------------------------------------------------------------------------
		private void OnCoordinateSystemChanged()
		{
			// Only the root layer is told. Before it exists there is nothing to update, and
			// MainLayer hands it the current system when it is created.
			if (m_MainLayer != null)
				m_MainLayer.CoordinateSystem = m_CoordinateSystem;
			ForceRedraw();
		}
		//-------------------------------------------------------------------------------------------------------------
		private void MoveByPixels(int a_DX, int a_DY)
		{
			// Screen y grows downward, so moving down lowers latitude. Example: dy = 100 at 0.0125
			// degree per pixel lowers the centre latitude by 1.25 degrees.
			m_MapCenter = new LatLon(m_MapCenter.Lat - a_DY * m_Step, m_MapCenter.Lon + a_DX * m_Step);
			SetupCoordinateSystem();
		}
		//-------------------------------------------------------------------------------------------------------------
		private Bitmap RenderMap(LatLonCoordinateSystem a_CoordinateSystem)
		{
			if (a_CoordinateSystem == null)
				return null;
			// One pixel per coordinate-system point, at least 1 x 1.
			Bitmap image = new Bitmap(Math.Max(1, a_CoordinateSystem.NumXPoints), Math.Max(1, a_CoordinateSystem.NumYPoints));
			using (Graphics graphics = Graphics.FromImage(image))
			{
				graphics.Clear(BackColor);
				if (m_MainLayer != null)
				{
					// For another coordinate system, the root layer draws with it temporarily and
					// gets the map's own system back afterwards. This also happens after a drawing
					// failure, because the exception is caught first.
					bool otherSystem = !ReferenceEquals(a_CoordinateSystem, m_CoordinateSystem);
					if (otherSystem)
						m_MainLayer.CoordinateSystem = a_CoordinateSystem;
					try
					{
						m_MainLayer.Draw(graphics);
					}
					catch (Exception exc)
					{
						// A failing layer is logged, and the image is returned with whatever was
						// drawn before the failure.
						Log.Error("Cannot draw the map layers", exc);
					}
					if (otherSystem)
						m_MainLayer.CoordinateSystem = m_CoordinateSystem;
				}
			}
			return image;
		}
		//-------------------------------------------------------------------------------------------------------------
		private void OnMainLayerChanged(object a_Sender, EventArgs a_EventArgs)
		{
			// Does nothing while drawing is off or before the window handle exists, which
			// BeginInvoke needs. It may run on a layer's worker thread, hence the re-post of
			// Invalidate. The counter lets OnPaint notice a change made during its own render.
			if (m_InSuppressedState || m_InImageFactoryMode || !IsHandleCreated)
				return;
			m_MapImage = null;
			m_LayerChanges++;
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(Invalidate));
			else
				Invalidate();
		}
		//-------------------------------------------------------------------------------------------------------------
		private void ForwardMouseEvent(MouseEventArgs a_EventArgs, int a_Kind)
		{
			// a_Kind 0 means mouse down, 1 move and 2 up. Sublayers are asked in list order, and
			// the first one that returns true stops the rest.
			if (m_MainLayer == null)
				return;
			foreach (object layer in (IList)m_MainLayer)
			{
				IEditable editable = layer as IEditable;
				if (editable == null)
					continue;
				bool handled = false;
				switch (a_Kind)
				{
					case 0: handled = editable.OnMouseDown(a_EventArgs, m_ActiveCursorTool); break;
					case 1: handled = editable.OnMouseMove(a_EventArgs, m_ActiveCursorTool); break;
					case 2: handled = editable.OnMouseUp(a_EventArgs, m_ActiveCursorTool); break;
				}
				if (handled)
					return;
			}
		}

		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Hands the data of the visible layers under the mouse to the Map Inspector: the position, then
		/// each layer's entries (flattened, the inspector's grid shows no nested collection).
		/// </summary>
		private void IntroduceDataAtPosition(MouseEventArgs a_EventArgs)
		{
			if (m_MainLayer == null)
				return;
			Collection collection = new Collection();
			// The position comes first, under the key "keyPosition", converted from the mouse
			// point through GetLatLon.
			collection.SetObject(GetLatLon(a_EventArgs.Location).ToString(), "keyPosition", "Position", "Latitude and longitude of the current point");
			foreach (ILayerPlugin layer in (IList)m_MainLayer)
			{
				if (!layer.Visible)
					continue;
				try
				{
					CollectionDataHolder holder = layer.GetDataAtPosition(a_EventArgs);
					if (holder != null)
						collection.Append(holder.Object as Collection, false);
				}
				catch (Exception)
				{
					// A layer without data there yet (e.g. terrain before its matrix) adds nothing.
				}
			}
			MapInspector.IntroduceInspectorCollection(collection, this);
		}

		#endregion

		#region Overrides -----------------------------------------------------------------------------------------------
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// With Resizing off, the coordinate system, and so the rendered area, keeps its old
			// size.
			if (m_Resizing)
				SetupCoordinateSystem();
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			// Nothing is drawn, not even the background, while drawing is suppressed or the map
			// renders off screen.
			if (m_InSuppressedState || m_InImageFactoryMode)
				return;
			Bitmap image = m_MapImage;
			if (image == null)
			{
				// A layer change while the layers draw (e.g. the composite ending on its worker
				// thread) makes this image stale: it is shown but not kept, and drawn once more.
				int changes = m_LayerChanges;
				image = RenderMap(m_CoordinateSystem);
				if (changes == m_LayerChanges)
					m_MapImage = image;
				else
					Invalidate();
			}
			e.Graphics.Clear(BackColor);
			// During a pan drag, m_DragOffset shifts the image with the mouse; subtracting Offset
			// lets the margin hang outside the control. Example: Offset 20 with no drag draws the
			// image at (-20, -20).
			if (image != null)
				e.Graphics.DrawImage(image, m_DragOffset.X - (int)m_Offset, m_DragOffset.Y - (int)m_Offset);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Checked before the base class, so arrow and +/- keys move and zoom the map instead
			// of moving focus.
			if (ReProcessDialogKey(keyData))
				return true;
			return base.ProcessDialogKey(keyData);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Taking focus lets the arrow and +/- keys reach ProcessDialogKey after a click.
			Focus();
			m_IsMouseUp = false;
			m_MouseDownPoint = e.Location;
			// The grab cursor is shown only for a PanCursorTool; other tools in Pan mode keep
			// their cursor.
			if (m_MapMode == MapModes.Pan && e.Button == MouseButtons.Left)
			{
				PanCursorTool panTool = m_ActiveCursorTool as PanCursorTool;
				if (panTool != null)
					Cursor = panTool.GrabCursor;
			}
			else if (m_MapMode == MapModes.CursorTool)
				ForwardMouseEvent(e, 0);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// While panning, only the drawn offset changes; the coordinate system moves once, on
			// mouse up. m_IsMouseUp ignores a drag that did not start with a press on the map.
			if (m_MapMode == MapModes.Pan && e.Button == MouseButtons.Left && !m_IsMouseUp)
			{
				m_DragOffset = new Point(e.X - m_MouseDownPoint.X, e.Y - m_MouseDownPoint.Y);
				Invalidate();
			}
			else if (m_MapMode == MapModes.CursorTool)
				ForwardMouseEvent(e, 1);
			// Moves with no button held update the Map Inspector, in every mode.
			if (e.Button == MouseButtons.None)
				IntroduceDataAtPosition(e);
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			m_IsMouseUp = true;
			switch (m_MapMode)
			{
				case MapModes.Pan:
					if (e.Button == MouseButtons.Left)
					{
						m_DragOffset = Point.Empty;
						if (m_ActiveCursorTool != null)
							Cursor = m_ActiveCursorTool.Cursor;
						// Down minus up: dragging 50 pixels right gives dx = -50, which lowers the
						// centre longitude so the map content follows the mouse.
						MoveByPixels(m_MouseDownPoint.X - e.X, m_MouseDownPoint.Y - e.Y);
					}
					break;
				case MapModes.ZoomOut:
					if (e.Button == MouseButtons.Left)
					{
						// The point is read through the current coordinate system before
						// SetZoomLevel rebuilds it; the level then rises by one, doubling the
						// step.
						m_MapCenter = GetLatLon(e.Location);
						SetZoomLevel(m_ZoomLevel + 1);
					}
					break;
				case MapModes.CursorTool:
					ForwardMouseEvent(e, 2);
					break;
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// One level per wheel event, whatever the delta: forward (positive) zooms in and
			// backward zooms out, clamped by SetZoomLevel.
			SetZoomLevel(m_ZoomLevel + (e.Delta > 0 ? -1 : 1));
		}
		//-------------------------------------------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing the handler stops the root layer from calling back into a disposed
				// control.
				if (m_MainLayer != null)
					m_MainLayer.LayerChanged -= new EventHandler(OnMainLayerChanged);
				if (m_MapImage != null)
					m_MapImage.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Data members --------------------------------------------------------------------------------------------
		private ILayerPlugin m_MainLayer;
		private LatLonCoordinateSystem m_CoordinateSystem;
		/// <summary>
		/// Read once per control from the application setting, with the literal passed as its
		/// default.
		/// </summary>
		private LatLon m_MapCenter = new LatLon(AppSettings.Get("Map.DefaultCenterLocation", @"42.0,-72.0"));
		private int m_ZoomLevel = 8;
		/// <summary>
		/// Must match m_ZoomLevel: level 8 gives 0.1 / 2048 * 256 = 0.0125 degree per pixel.
		/// </summary>
		private double m_Step = c_ZoomLevel0Step * Math.Pow(2, 8);
		private float m_Offset;
		private bool m_ProcessMessages;
		private bool m_Resizing = true;
		private bool m_InInit;
		/// <summary>
		/// True when no press on the map is in progress; OnMouseDown sets it false and OnMouseUp
		/// sets it true.
		/// </summary>
		private bool m_IsMouseUp = true;
		private bool m_InSuppressedState;
		private bool m_InImageFactoryMode;
		private MapModes m_MapMode = MapModes.Normal;
		private CursorTool m_ActiveCursorTool;
		private string m_ActiveDataLayerName;
		private Bitmap m_MapImage;
		/// <summary>
		/// Incremented in OnMainLayerChanged, possibly on a worker thread, and compared in OnPaint
		/// on the UI thread; volatile makes each read see the latest value.
		/// </summary>
		private volatile int m_LayerChanges;
		private Point m_MouseDownPoint;
		/// <summary>
		/// Non-zero only while a pan drag is in progress; reset on mouse up.
		/// </summary>
		private Point m_DragOffset = Point.Empty;
		private LookupPlacePrototype m_LookupPlaceMethod;
		private Provide3DMapSurfacePrototype m_Provide3DMapSurfaceMethod;
		private object m_MacroPropagationStudy;
		private MapControl2DNavigation m_Navigation;
		private ProgressBar m_ProgressBar;

		#endregion
	}
	//##################################################################################################################
}
