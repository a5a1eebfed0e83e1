/*
 * Colours a composite matrix taken from an ICompositeMatrix data source by means of a ColorScale,
 * and keeps a matrix for the visible area. Changes to the extent, step, coordinate system or
 * colour scale clear the flag that marks this matrix as current. PrepareVisibleAreaMatrix takes a
 * snapshot of the coordinate system under a lock shared by all instances, keeps an overlapping old
 * matrix for display, and picks a matrix to fill. Once the map's mouse is up, it passes that
 * matrix to StartCompoisteMatrixCalculations. Task events drive the map progress bar; on
 * completion the result is read from the task parameters, marked available and force-redrawn.
 * GetDataAtPosition reports the field strength under the cursor, followed by values supplied by
 * the data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using LibCore;
using LibCore.Data;
using LibCore.EventArguments;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Helpers;
using LibCore.Units;
using LibInterfaces;
using LibControls;
using LibControls.Editors;
using LibControls.Maps;
using LibMapPoint;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using System.Windows.Forms;
using Collection = LibCore.Data.Collection;

namespace LibLayerPlugins
{
	[MapLayerDisplayableAttribute (true, "Composite Matrix Layer", false)]
	public partial class CompositeMatrixLayer : Layer
	{
		/// <summary>
		/// Dictionary keys read by SetupLayerData.
		/// </summary>
		public const string c_CompositeMatrixDataSource = "CompositeMatrixDataSource";
		public const string c_ColorTable = "ColorTable";
		protected ColorScale m_ColorScale;
		protected GeoMatrixF m_VisibleAreaMatrix;
		protected LatLonCoordinateSystem m_CompositeMapCoordinateSystem;
		protected ICompositeMatrix m_CompositeMatrixDataSource;
		/// <summary>
		/// True only while m_VisibleAreaMatrix matches the current view. It is set when an
		/// overlapping matrix is copied or a task completes, and cleared by every extent, step,
		/// coordinate system or colour scale change.
		/// </summary>
		private bool m_VisiblaeAreaMatrixAvailable = false;
		private TaskItem m_TaskItem;

		/// <summary>
		/// Raised by the ColorTable setter, with the old and the new scale in
		/// ValueChangedEventArgs.
		/// </summary>
		public event EventHandler ColorScaleChanged;
		protected void FireColorScaleChangedEvent (ValueChangedEventArgs a_EventArgs)
		{
			FireColorScaleChangedEvent(this, a_EventArgs);
		}
		protected void FireColorScaleChangedEvent (Layer a_EventSender, ValueChangedEventArgs a_EventArgs)
		{
			EventHelper.FireEvent(ColorScaleChanged, a_EventSender, a_EventArgs);
		}

		/// <summary>
		/// Unlike the ColorTable setter, this setter only moves the event registrations to the new
		/// scale; it neither raises ColorScaleChanged nor redraws.
		/// </summary>
		[Browsable (false)]
		public ColorScale ColorScale
		{
			get
			{
				return this.m_ColorScale;
			}
			set
			{
				EventHelper.UnregisterEventHandlers(this.m_ColorScale, this);
				this.m_ColorScale = value;
				EventHelper.RegisterEventHandlers(this.m_ColorScale, this);
			}
		}

        [LibCore.UIEditor("LibControls.Editors.ColorTableEditor")]
        [Browsable(true)]
        [Category("Category")]
        [Description("ColorTable")]
        [Editor(typeof(UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override ColorTable ColorTable
		{
			get 
			{
				if (m_ColorScale != null)
				{
					return m_ColorScale.ColorTable;
				}

				return null;
			}
			// The event args are built before the field is replaced, so listeners get both the old
			// scale (null on first assignment) and the new one. The new scale is then registered,
			// the event is fired and the layer is redrawn.
			set
			{
				if (m_ColorScale != null)
				{
					EventHelper.UnregisterEventHandlers(m_ColorScale, this);
				}

				ColorScale newColorScale = new ColorScale(value);
				ValueChangedEventArgs eventArgsm = new ValueChangedEventArgs(m_ColorScale, newColorScale);
				m_ColorScale = newColorScale;

				EventHelper.RegisterEventHandlers(m_ColorScale, this);
				FireColorScaleChangedEvent(eventArgsm);

				Redraw();
			}
		}

		/// <summary>
		/// Moves the event registrations to the new matrix, so matrix change events reach this
		/// layer.
		/// </summary>
		public GeoMatrixF AreaMatrix
		{
			get 
			{ 
				return m_VisibleAreaMatrix;
			}
			set
			{
				EventHelper.UnregisterEventHandlers(m_VisibleAreaMatrix, this);
				m_VisibleAreaMatrix = value;
				EventHelper.RegisterEventHandlers(m_VisibleAreaMatrix, this);
			}
		}

		public ICompositeMatrix CompositeMatrixDataSource
        {
			get
			{
				return m_CompositeMatrixDataSource;
			}
			set
			{
				EventHelper.UnregisterEventHandlers(m_CompositeMatrixDataSource, this);
				m_CompositeMatrixDataSource = value;
				EventHelper.RegisterEventHandlers(m_CompositeMatrixDataSource, this);
			}
		}
		/// <summary>
		/// The availability flag is cleared before the base coordinate system changes.
		/// </summary>
		public override LibPointCollections.CoordinateSystems.CoordinateSystem CoordinateSystem { set { m_VisiblaeAreaMatrixAvailable = false; base.CoordinateSystem = value; } }


		public CompositeMatrixLayer()
		{
		}

		public CompositeMatrixLayer(string a_Name)
			: base(a_Name)
		{
		}

		/// <summary>
		/// Assigning through ColorTable runs its setter, which raises ColorScaleChanged and
		/// redraws. The data source is stored directly and then registered, since the field held
		/// nothing before.
		/// </summary>
		public CompositeMatrixLayer(ICompositeMatrix a_CompositeMatrixDataSource, LibCore.ColorTable a_ColorTable, string a_Name, byte a_Alpha, bool a_Visible)
			: base(a_Name, a_Alpha, a_Visible)
		{
			ColorTable = a_ColorTable;
			m_CompositeMatrixDataSource = a_CompositeMatrixDataSource;
			EventHelper.RegisterEventHandlers(m_CompositeMatrixDataSource, this);
		}


		protected void OnMatrixChanged(object a_Sender, EventArgs a_EventArgs)
		{
			Redraw();
		}

		/// <summary>
		/// This and the two overrides below only clear the availability flag and do not call the
		/// base handlers.
		/// </summary>
		protected override void OnAreaExtentChanged(BoundingBox a_OldAreaExtent)
		{
			m_VisiblaeAreaMatrixAvailable = false;
		}

		protected override void OnStepChanged(double a_OldXStep, double a_OldYStep)
		{
			m_VisiblaeAreaMatrixAvailable = false;
		}

		protected override void OnAreaExtentAndStepChanged(BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep)
		{
			m_VisiblaeAreaMatrixAvailable = false;
		}

		protected void OnColorScaleChanged(object a_Sender, EventArgs a_EventArgs)
		{
			m_VisiblaeAreaMatrixAvailable = false;
		}

		protected static DataRepository internalGetAllLayerDataSources()
		{
			return null;
		}

		/// <summary>
		/// The two null entries match none of the type checks, so name stays null and the default
		/// Name is applied.
		/// </summary>
		public override bool Initialize()
		{
			return Initialize(new object[2]);
		}

		/// <summary>
		/// A GeoMatrixF becomes AreaMatrix, a ColorTable goes through the ColorTable setter, and a
		/// DataSource supplies a name. That name only decides whether the default applies; the
		/// layer is not renamed to it. For example, a DataSource named "A" leaves Name unchanged.
		/// </summary>
		public override bool Initialize(params object[] a_InitParams)
		{
			if (!base.Initialize(a_InitParams))
			{
				return false;
			}

			string name = null;
			
			foreach (object param in a_InitParams)
			{
				if (param is GeoMatrixF)
				{
					AreaMatrix = param as GeoMatrixF;
				}
				else if (param is ColorTable)
				{
					ColorTable = param as ColorTable;
				}
				else if (param is LibCore.Data.DataSource)
				{
					name = ((LibCore.Data.DataSource)param).Name;
				}
			}

			if (name == null)
			{
				Name = "Composite Matrix Layer";
			}

			return true;
		}

		/// <summary>
		/// Both keys must be present, since the Dictionary indexer throws KeyNotFoundException for
		/// a missing key; values of the wrong type become null through the as cast.
		/// </summary>
		public override void SetupLayerData(Dictionary<string, object> a_Parameters)
		{
			m_VisibleAreaMatrix = null;
			CompositeMatrixDataSource = a_Parameters[c_CompositeMatrixDataSource] as ICompositeMatrix;
			ColorTable = a_Parameters[c_ColorTable] as ColorTable;
		}

		/// <summary>
		/// Returns whether a visible-area matrix exists after the call. The availability flag
		/// becomes true only when an overlapping old matrix could be copied.
		/// </summary>
		private bool PrepareVisibleAreaMatrix()
		{
			if (m_CompositeMatrixDataSource == null)
			{
				m_VisibleAreaMatrix = null;
				return false;
			}

			m_VisiblaeAreaMatrixAvailable = false;

			GeoMatrixF tempMatrix = m_VisibleAreaMatrix;
			GeoMatrixF matrixToFill = null;
			LatLonCoordinateSystem coordSys;
			// m_SyncObject is static, so this lock is shared by all layer instances.
			lock (m_SyncObject)
			{
				// A clone is used, so later changes to the layer's coordinate system cannot alter
				// this snapshot.
				coordSys = CoordinateSystem.Clone() as LatLonCoordinateSystem;

				if (tempMatrix != null )
				{
					// When the old matrix overlaps the new extent, its values are copied into a
					// new matrix on the new grid, which stays on display until a new result
					// arrives.
					if (tempMatrix.CoordinateSystem.Extent.Overlap(coordSys.Extent))
					{
						m_VisibleAreaMatrix = new GeoMatrixF (coordSys);
						tempMatrix.CopyTo(m_VisibleAreaMatrix);
						m_VisiblaeAreaMatrixAvailable = true;
					}
				}
				else
				{
					m_VisibleAreaMatrix = null;
				}
				// The old matrix is reused as the fill target only when its grid size matches. An
				// old 400×300 grid with a new 400×300 one is reused and given the new coordinate
				// system; a new 500×300 grid gets a freshly allocated matrix.
				if ((tempMatrix == null) ||
					(tempMatrix.CoordinateSystem.NumXPoints != coordSys.NumXPoints) || (tempMatrix.CoordinateSystem.NumYPoints != coordSys.NumYPoints))
				{
					matrixToFill = new GeoMatrixF(coordSys);
				}
				else
				{
					matrixToFill = tempMatrix;
					matrixToFill.CoordinateSystem = coordSys;
				}
			}

			// While the mouse button is held, as during panning, no calculation starts and the
			// method returns false, even if a copy was prepared.
			if (!m_MapControl2D.IsMouseUp)
			{
				return false;
			}

			StartCompoisteMatrixCalculations(matrixToFill);

			return m_VisibleAreaMatrix != null;
		}

		private void OnTaskProgressEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
		{
			if (a_TaskItemSender == null)
			{
				return;
			}

			// The progress percent is truncated to an int for the progress bar.
			m_MapControl2D.SetMapProgressBar((int)a_TaskItemSender.ProgressPercent);
		}

		/// <summary>
		/// Each missing piece (sender, Parameters or the "CompositeMatrix" entry) is logged, and
		/// the method returns before the progress bar is reset.
		/// </summary>
		private void OnTaskCompletedEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
		{
			if (a_TaskItemSender == null)
			{
				Log.Error("Invalid TaskItem in OnTaskCompletedEvent");
				return;
			}
			if (a_TaskItemSender.Parameters == null)
			{
				Log.Error("The TaskItem for the composite matrix calculations is missing Parameters contianer");
				return;
			}
			m_VisibleAreaMatrix = a_TaskItemSender.Parameters.GetData("CompositeMatrix") as GeoMatrixF;
			if (m_VisibleAreaMatrix == null)
			{
				Log.Error("The TaskItem for the composite matrix calculations is missing CompositeMatrix as a parameter");
				return;
			}
			m_VisiblaeAreaMatrixAvailable = true;
			m_MapControl2D.SetMapProgressBar(0);
			ForceRedraw();
		}

		private void OnTaskCancelledEvent(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
		{
			if (a_TaskItemSender == null)
			{
				Log.Error("Invalid TaskItem in OnTaskCancelledEvent");
				return;
			}
			m_MapControl2D.SetMapProgressBar(0);
		}


		/// <summary>
		/// Covers the whole pixel grid with white at the layer's alpha.
		/// </summary>
		private void FillWithBlankColor(Graphics a_Graphics)
		{
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(Alpha, Color.White)))
			{
				a_Graphics.FillRectangle(brush, new Rectangle(0, 0, CoordinateSystem.NumXPoints, CoordinateSystem.NumYPoints));
			}
		}


		/// <summary>
		/// Static, so one lock object and one counter serve all instances.
		/// </summary>
		private static object m_SyncObject = new object();
		private static int m_TaskItemCounter = 1;

		/// <summary>
		/// Returns null until a visible matrix exists. The mouse pixel is mapped to a coordinate,
		/// and the matrix value there is read as dBµ and converted to display units. A result
		/// containing "Inf" or "NaN" is shown as empty, and a delimiter entry precedes the values
		/// the data source appends.
		/// </summary>
		public override CollectionDataHolder GetDataAtPosition(MouseEventArgs a_EventArgs)
		{
			if (m_VisibleAreaMatrix == null)
			{
				return null;
			}
			Collection matrixCollection = new Collection();
			PointD matrixCoord = CoordinateSystem.GetCoordinate(new Point(a_EventArgs.X, a_EventArgs.Y));
			LatLon lltemp = new LatLon(matrixCoord);
			dBµ fieldStrength = (dBµ)((double)m_VisibleAreaMatrix.GetValue(matrixCoord));
            string strFieldStrengthValue = DefaultUnits.Convert(fieldStrength);
			if (strFieldStrengthValue.Contains("Inf") || strFieldStrengthValue.Contains("NaN"))
			{
				strFieldStrengthValue = string.Empty;
			}
            matrixCollection.SetObject(strFieldStrengthValue, "keyFS", "Field Strength", "Field strength at the current point", null);
			matrixCollection.SetObject(string.Empty, "keyDelimiter", "Individual values:", "", null);

			m_CompositeMatrixDataSource.GetDataAtPosition(lltemp, matrixCollection);

			CollectionDataHolder cdh = new CollectionDataHolder(matrixCollection, Name + " Data", Name + "data");
			return cdh;
		}
    }
}
