/*
 * Base class for regular point grids. It owns the X and Y steps and the isotropic flag, and raises
 * CoordinateSystemChanged whenever they change. Subclasses supply the extent, the coordinate and
 * index conversions, the formatting and the comparison. The number of grid points is derived
 * rather than stored: NumXPoints and NumYPoints come from the subclass's Width and Height divided
 * by the steps. The non-abstract GetIndex and GetCoordinate overloads adapt points, rectangles and
 * other geometry types to the subclass's abstract conversions.
 */
using System;
using System.ComponentModel;
using LibGeotools.Geometries;
using LibCore.Geo;
using LibCore.Geometry;
using LibCore.Units;

namespace LibPointCollections.CoordinateSystems
{
	/// <summary>
	/// A regular grid of points over an area extent: the extent, the step between points in X and Y,
	/// and the conversions between coordinates and grid indices (index 0,0 is the upper left point).
	/// </summary>
	[Serializable]
	public abstract class CoordinateSystem : ICloneable, IComparable
	{
		protected double m_XStep;
		protected double m_YStep;
		/// <summary>
		/// When true, the XStep and YStep setters go through Step, so both axes keep the same step.
		/// </summary>
		protected bool m_Isotropic;

		/// <summary>
		/// Raised after the extent or a step changes; the args are a CoordinateSystemChangedEventArgs.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler CoordinateSystemChanged;

		protected void FireCoordinateSystemChanged(CoordinateSystemChangedEventArgs a_EventArgs)
		{
			if (CoordinateSystemChanged != null)
			{
				CoordinateSystemChanged(this, a_EventArgs);
			}
		}

		/// <summary>
		/// Step between points spanning a_Delta with a_NumPoints points, both ends included.
		/// </summary>
		protected static double GetStep(double a_Delta, uint a_NumPoints)
		{
			// Both ends count, so 11 points over 10 units are 1 apart. With 0 or 1 point, the
			// whole delta is returned.
			return a_NumPoints > 1 ? a_Delta / (a_NumPoints - 1) : a_Delta;
		}

		/// <summary>
		/// Extent spanned by a_NumPoints points a_Step apart, both ends included.
		/// </summary>
		protected static double GetDelta(double a_Step, uint a_NumPoints)
		{
			// This is the inverse of GetStep: step 1 with 11 points spans 10, and 0 or 1 point
			// spans nothing.
			return a_NumPoints > 1 ? a_Step * (a_NumPoints - 1) : 0.0;
		}

		private static int GetNumPoints(double a_Delta, double a_Step)
		{
			// A zero or NaN step, or a NaN extent, gives 0 points instead of an infinite or NaN
			// quotient.
			if (a_Step == 0.0 || double.IsNaN(a_Step) || double.IsNaN(a_Delta))
			{
				return 0;
			}
			// The absolute value allows negative extents or steps, and rounding absorbs small
			// errors: 10 / 3.33 = 3.003 rounds to 3, giving 4 points.
			return (int)Math.Round(Math.Abs(a_Delta / a_Step)) + 1;
		}

		[Browsable(false)]
		public double XStep
		{
			get { return m_XStep; }
			set
			{
				// An isotropic system changes both steps and reports a Step change, not an XStep
				// change.
				if (m_Isotropic)
				{
					Step = value;
					return;
				}
				// There is no check for an unchanged value, so the event fires on every set,
				// carrying the old and new step.
				double l_Old = m_XStep;
				m_XStep = value;
				FireCoordinateSystemChanged(new CoordinateSystemChangedEventArgs(CoordinateSystemChangedEnum.XStep, l_Old, value));
			}
		}

		[Browsable(false)]
		public double YStep
		{
			get { return m_YStep; }
			set
			{
				if (m_Isotropic)
				{
					Step = value;
					return;
				}
				double l_Old = m_YStep;
				m_YStep = value;
				FireCoordinateSystemChanged(new CoordinateSystemChangedEventArgs(CoordinateSystemChangedEnum.YStep, l_Old, value));
			}
		}

		/// <summary>
		/// The finer of the two steps; setting it gives both axes the same step.
		/// </summary>
		[Browsable(false)]
		public double Step
		{
			get { return Math.Min(m_XStep, m_YStep); }
			set
			{
				// The old value reported is the smaller of the two steps, not each axis's own
				// step.
				double l_Old = Step;
				m_XStep = m_YStep = value;
				FireCoordinateSystemChanged(new CoordinateSystemChangedEventArgs(CoordinateSystemChangedEnum.Step, l_Old, value));
			}
		}

		public void SetStep(double a_XStep, double a_YStep)
		{
			// Unchanged steps raise nothing. Otherwise a clone taken before the change lets the
			// event carry both the old and the new system. Both axes take their values as given,
			// even when Isotropic is set.
			if (a_XStep == m_XStep && a_YStep == m_YStep)
			{
				return;
			}
			CoordinateSystem l_Old = (CoordinateSystem)Clone();
			m_XStep = a_XStep;
			m_YStep = a_YStep;
			FireCoordinateSystemChanged(new CoordinateSystemChangedEventArgs(CoordinateSystemChangedEnum.Step, l_Old, this));
		}

		[Browsable(false)]
		public bool Isotropic { get { return m_Isotropic; } }

		[Browsable(false)]
		public int NumXPoints { get { return GetNumPoints(Width, m_XStep); } }

		[Browsable(false)]
		public int NumYPoints { get { return GetNumPoints(Height, m_YStep); } }

		public abstract BoundingBox AsBoundingBox { get; set; }
		public abstract RectangleD AsRectangleD { get; set; }
		public abstract Envelope AsEnvelope { get; set; }
		public abstract Meter Resolution { get; }
		public abstract PointD Location { get; set; }
		public abstract PointD CenterLocation { get; set; }
		public abstract double Top { get; }
		public abstract double Bottom { get; }
		public abstract double Left { get; }
		public abstract double Right { get; }
		public abstract double CenterX { get; }
		public abstract double CenterY { get; }
		public abstract double Width { get; set; }
		public abstract double Height { get; set; }
		public abstract double X { get; set; }
		public abstract double Y { get; set; }

		protected abstract void Initialize(PointD a_CenterPoint, double a_Width, double a_Height, double a_XStep, double a_YStep);
		public abstract void SetAreaExtentAndStep(BoundingBox a_AreaExtent, double a_XStep, double a_YStep);
		public abstract void SetCenterPoint(PointD a_NewCenterPoint);

		public abstract int GetXIndex(double a_XCoordCenterOrigin);
		public abstract int GetYIndex(double a_YCoordCenterOrigin);
		public abstract void GetIndex(double a_XCoordCenterOrigin, double a_YCoordCenterOrigin,
									  out int a_XIndexCornerOrigin, out int a_YIndexCornerOrigin);
		public abstract double GetXCoordinate(int a_XIndexCornerOrigin);
		public abstract double GetYCoordinate(int a_YIndexCornerOrigin);
		public abstract void GetCoordinate(int a_XIndexCornerOrigin, int a_YIndexCornerOrigin,
										   out double a_XCoordCenterOrigin, out double a_YCoordCenterOrigin);
		public abstract void GetCoordinate(float a_XIndexCornerOrigin, float a_YIndexCornerOrigin,
										   out double a_XCoordCenterOrigin, out double a_YCoordCenterOrigin);

		/// <summary>
		/// The grid point (pixel) of a coordinate.
		/// </summary>
		public System.Drawing.Point GetIndex(PointD a_Coordinate)
		{
			// Delegates to the abstract double overload and packs the two indices into a
			// System.Drawing.Point.
			int l_X, l_Y;
			GetIndex(a_Coordinate.X, a_Coordinate.Y, out l_X, out l_Y);
			return new System.Drawing.Point(l_X, l_Y);
		}

		public System.Drawing.Point GetIndex(LatLon a_Coordinate)
		{
			// Relies on the explicit LatLon-to-PointD conversion, so the result follows whatever
			// that conversion puts in X and Y.
			return GetIndex((PointD)a_Coordinate);
		}

		public System.Drawing.Point GetIndex(LibGeotools.Geometries.Point a_Coordinate)
		{
			return GetIndex(new PointD(a_Coordinate.X, a_Coordinate.Y));
		}

		/// <summary>
		/// The coordinate of a grid point (pixel).
		/// </summary>
		public PointD GetCoordinate(System.Drawing.Point a_Index)
		{
			double l_X, l_Y;
			GetCoordinate(a_Index.X, a_Index.Y, out l_X, out l_Y);
			return new PointD(l_X, l_Y);
		}

		/// <summary>
		/// The envelope covered by a rectangle of grid points (pixels).
		/// </summary>
		public Envelope GetCoordinate(System.Drawing.RectangleF a_Index)
		{
			double l_X1, l_Y1, l_X2, l_Y2;
			// Float indices keep fractional pixel edges. The top-left and bottom-right corners are
			// converted separately and then combined.
			GetCoordinate(a_Index.Left, a_Index.Top, out l_X1, out l_Y1);
			GetCoordinate(a_Index.Right, a_Index.Bottom, out l_X2, out l_Y2);
			return new Envelope(l_X1, l_X2, l_Y1, l_Y2);
		}

		public static explicit operator Envelope(CoordinateSystem a_CoordinateSystem)
		{
			return a_CoordinateSystem.AsEnvelope;
		}

		public abstract string ToString(string a_Format, PointD a_CoordinatePoint);
		public abstract string ToString(PointD a_CoordinatePoint);
		public abstract string ToString(string a_Format, double a_X, double a_Y);
		public abstract string ToString(double a_X, double a_Y);
		public abstract string ToStringX(string a_Format, double a_X);
		public abstract string ToStringX(double a_X);
		public abstract string ToStringY(string a_Format, double a_Y);
		public abstract string ToStringY(double a_Y);

		public abstract int CompareTo(object a_RHS);
		public abstract override bool Equals(object a_RHS);
		public abstract object Clone();

		public override int GetHashCode()
		{
			// Only the steps enter the hash, so systems with equal steps but different extents
			// share a hash value.
			return m_XStep.GetHashCode() ^ m_YStep.GetHashCode();
		}
	}
}
