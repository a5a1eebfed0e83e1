/*
 * Shows radio callsigns as labels on the map. Radios dragged onto the layer as a List<IRadio> each
 * get a high-priority label at their lat/lon point, registered with the shared label engine under
 * this layer; Dispose unregisters all of them. Changes to the area extent, to extent and step
 * together, or to the coordinate system call the virtual GetData hook, which does nothing here.
 * Draw returns early unless both the location and label collections hold items, and it fetches the
 * drawing style on first use. Keyboard and mouse handlers return true without acting, and Clone
 * shares the source layer's collections and style.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;					// Directory, File, DirectoryInfo, FileInfo, etc.
using System.Text;					// StringBuilder
using System.Collections.Generic;
using System.Windows.Forms;
using LibControls.Maps;
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Graphics;
using LibInterfaces;
using LibLabelEngine;
using LibRadioEngineering.Interfaces;
using LibVectorEngine;
using LibGeotools.Geometries;

namespace LibLayerPlugins
{
	[MapLayerDisplayableAttribute(true, "Callsign Layer")]
	public class CallsignLayer : Layer, ILabelRegistrant, System.IDisposable, IEditable
	{
		/// <summary>
		/// Callsign positions; Draw returns at once while this is null or empty, and only the copy
		/// constructor sets it in this class.
		/// </summary>
		protected GeometryCollection m_CallsignLocations;
		/// <summary>
		/// Label list checked by Draw in the same way as the locations; a copied layer shares this
		/// same list object.
		/// </summary>
		protected ArrayList m_CallsignLabels;
		/// <summary>
		/// Left null until Draw first needs it, then taken from the vector engine by the layer's
		/// Name.
		/// </summary>
		protected DrawingStyle	m_CallsignDrawingStyle;

		protected GeometryCollection CallsignLocations
		{
			get
			{
				return m_CallsignLocations;
			}
			set
			{
				m_CallsignLocations = value;
			}
		}

		protected ArrayList CallsignLabels
		{
			get
			{
				return m_CallsignLabels;
			}
			set
			{
				m_CallsignLabels = value;
			}
		}
		/// <summary>
		/// Data is refreshed through GetData before the base handler runs for the new extent and
		/// step.
		/// </summary>
		protected override void OnAreaExtentAndStepChanged(LibPointCollections.CoordinateSystems.BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep)
		{
			GetData();
			base.OnAreaExtentAndStepChanged(a_OldAreaExtent, a_OldXStep, a_OldYStep);
		}

		protected override void OnAreaExtentChanged(LibPointCollections.CoordinateSystems.BoundingBox a_OldAreaExtent)
		{
			GetData();
			base.OnAreaExtentChanged(a_OldAreaExtent);
		}

        /// <summary>
        /// Setter only: the base value is assigned first so that GetData already sees the new
        /// coordinate system.
        /// </summary>
        public override LibPointCollections.CoordinateSystems.CoordinateSystem CoordinateSystem { set { base.CoordinateSystem = value; GetData(); } }

		#region Constructor

		/// <summary>
		/// Redraws the layer whenever a drawing style raises its change event.
		/// </summary>
		private void DrawingStyle_Changed(object sender, System.EventArgs e)
		{
			this.Redraw();
		}

		public CallsignLayer()
            : this("Callsign Layer")
		{
		}

        /// <summary>
        /// The initializer runs in every constructor, the copy constructor included, so each
        /// instance and each clone gets its own GUID-based hash that stays fixed for the object's
        /// life.
        /// </summary>
        protected int m_Hashcode = System.Guid.NewGuid().GetHashCode();
		/// <summary>
		/// Copies references, not contents: the copy and the source share the same location
		/// collection, label list and drawing style.
		/// </summary>
		public CallsignLayer(CallsignLayer a_SourceLayer)
            : base(a_SourceLayer)
		{
            m_CallsignLocations = a_SourceLayer.m_CallsignLocations;
            m_CallsignLabels = a_SourceLayer.m_CallsignLabels;
            m_CallsignDrawingStyle = a_SourceLayer.m_CallsignDrawingStyle;
		}


		public CallsignLayer(string a_Name)
			: base(a_Name)
		{
		}

		#endregion

		/// <summary>
		/// Hook for loading layer data, called on extent and coordinate system changes; here it
		/// returns at once, and subclasses may override it.
		/// </summary>
		protected virtual void GetData()
		{
			return;
		}

		public override bool Initialize()
		{
			return base.Initialize();
		}

		/// <summary>
		/// When base initialization fails, the method returns false and the name is left unchanged.
		/// Every string parameter is written to m_Name, so with several strings the last one wins.
		/// </summary>
		public override bool Initialize(params object[] a_InitParams)
		{
			if (!base.Initialize(a_InitParams))
			{
				return false;
			}

			foreach (object obj in a_InitParams)
			{
				if (obj is string)
				{
					m_Name = (string) obj;
				}

			}
			return true;
		}


		/// <summary>
		/// Both collections must be non-empty before anything else happens; the drawing style is
		/// then resolved once and kept for later calls.
		/// </summary>
		public override void Draw(System.Drawing.Graphics a_Graphics)
		{
			if (m_CallsignLocations == null || m_CallsignLocations.Count == 0)
			{
				return;
			}

			if (m_CallsignLabels == null || m_CallsignLabels.Count == 0)
			{
				return;
			}

			if (m_CallsignDrawingStyle == null)
			{
				m_CallsignDrawingStyle = VectorEngine.Instance.GetVectorDrawingStyle(this.Name);
			}

			PerfTimer t = new PerfTimer();
			t.Start();
			Log.Debug(this.Name + " Layer Draw() took " + t.Stop() + " ms.");
		}

        /// <summary>
        /// Label visibility follows the layer's Visible flag.
        /// </summary>
        [Browsable(false)]
        public bool AreLabelsVisible
        {
            get { return this.Visible; }
        }

        public override int GetHashCode()
        {
            return m_Hashcode;
        }

		/// <summary>
		/// Labels registered under this layer, such as those from OnDragDrop, are removed from the
		/// label engine before the base layer is disposed.
		/// </summary>
		public override void Dispose()
		{
			LabelEngine.Instance.UnregisterLabels(this);
			base.Dispose();
		}

		private void DrawingStyleButton_ToolClick(object a_Sender, System.EventArgs a_EventArgs)
		{

		}

		#region IEditable Members

		/// <summary>
		/// This and the other IEditable key and mouse handlers below only return true.
		/// </summary>
		public bool OnKeyDown(KeyEventArgs a_KeyEventArgs)
		{
			return true;
		}

		public bool OnKeyPress(KeyPressEventArgs a_KeyPressEventArgs)
		{
			return true;
		}

		public bool OnKeyUp(KeyEventArgs a_KeyEventArgs)
		{
			return true;
		}

		public bool OnMouseDown(MouseEventArgs a_MouseEventArgs)
		{
			return true;
		}

		public bool OnMouseUp(MouseEventArgs a_MouseEventArgs)
		{
			return true;
		}

		public bool OnMouseMove(MouseEventArgs a_MouseEventArgs)
		{
			return true;
		}

		public bool OnMouseWheel(MouseEventArgs a_MouseEventArgs)
		{
			return true;
		}

		public bool OnMouseHover(MouseEventArgs a_MouseEventArgs)
		{
			return true;
		}

		public bool OnMouseEnter(System.EventArgs a_EventArgs)
		{
			return true;
		}

		public bool OnMouseLeave(System.EventArgs a_EventArgs)
		{
			return true;
		}

		public bool OnDoubleClick(MouseEventArgs a_MouseEventArgs)
		{
			return true;
		}


		public bool OnMouseDown(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
		{
			return true;
		}

		public bool OnMouseUp(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
		{
			return true;
		}

		public bool OnMouseMove(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
		{
			return true;
		}

		public bool OnMouseWheel(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
		{
			return true;
		}

		public bool OnMouseHover(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
		{
			return true;
		}

		public bool OnMouseEnter(System.EventArgs a_EventArgs, object a_CursorTool)
		{
			return true;
		}

		public bool OnMouseLeave(System.EventArgs a_EventArgs, object a_CursorTool)
		{
			return true;
		}

		public bool OnDoubleClick(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
		{
			return true;
		}

		/// <summary>
		/// The effect is set to All only when the dragged data holds a List&lt;IRadio&gt;;
		/// otherwise Effect is left as it was. The method returns true in both cases.
		/// </summary>
		public bool OnDragOver(DragEventArgs a_DragEventArgs, MouseEventArgs a_MouseEventArgs)
		{
			List<IRadio> dragDropRadios = a_DragEventArgs.Data.GetData(typeof(List<IRadio>)) as List<IRadio>;
			if (dragDropRadios != null)
			{
				a_DragEventArgs.Effect = DragDropEffects.All;
			}

			return true;
		}

		/// <summary>
		/// For each dropped radio a new dark-blue Tahoma 9 drawing style is built, and a label
		/// carrying the callsign is registered at the radio's position.
		/// </summary>
		public void OnDragDrop(DragEventArgs a_DragEventArgs)
		{
			try
			{
				List<IRadio> dragDropRadios = a_DragEventArgs.Data.GetData(typeof(List<IRadio>)) as List<IRadio>;

				// One precision model is shared by every point created in this drop.
				PrecisionModel precisionModel = new PrecisionModel();
				foreach (IRadio radio in dragDropRadios)
				{
					DrawingStyle drawingStyle = new DrawingStyle();
					drawingStyle.Font = new Font("Tahoma", 9f);
					drawingStyle.Pen = Pens.DarkBlue;
					drawingStyle.Color = Color.DarkBlue;

					// X is longitude and Y is latitude, so a radio at latitude 47.5 and longitude
					// 8.2 becomes Coordinate(8.2, 47.5).
					Coordinate coordinate = new Coordinate(radio.LocationLatLon.Lon, radio.LocationLatLon.Lat);
					LibGeotools.Geometries.Point point = new LibGeotools.Geometries.Point(coordinate, precisionModel, 0);
					LabelInfo label = new LabelInfo(radio.CallSign, drawingStyle, LabelPriority.High, point);

					LabelEngine.Instance.RegisterLabel(this, label);
				}

			}
			catch (System.Exception a_Exception)
			{
				// Any exception ends the drop here without being rethrown, including the one
				// raised when the data holds no List<IRadio> and the loop meets a null list.
				// Labels registered before the failure stay registered.
				Nop.Line();
			}
		}

        #endregion

        /// <summary>
        /// Returns a copy made by the copy constructor, so the clone shares this layer's
        /// collections and style.
        /// </summary>
        public object Clone()
        {
            return new CallsignLayer(this);
        }
	}
}
