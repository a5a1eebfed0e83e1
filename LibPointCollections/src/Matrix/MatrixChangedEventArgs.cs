using System;
using System.Collections.Generic;

using LibCore.Geometry;

using LibPointCollections.CoordinateSystems;

namespace LibPointCollections.Matrix
{
	/// <summary>
	/// Provides information about a change to a matrix.
	/// </summary>
	public class MatrixChangedEventArgs:EventArgs
	{
		#region Class member declarations
		/// <summary>The enumerated list of possible matrix actions.</summary>
		protected MatrixValuesChangedEnum m_ValuesChangedEnum;
		/// <summary>The point (or points) changed.</summary>
		protected PointD[] m_PointsChanged = null;
		/// <summary>The bounding box of the area changed.</summary>
		protected BoundingBox m_AreaChanged = BoundingBox.Empty;
		#endregion
		/// <summary>
		/// Gets the enumerated list of possible matrix actions.
		/// </summary>
		public MatrixValuesChangedEnum ValuesChanged
		{
			get { return m_ValuesChangedEnum; }
		}
		/// <summary>
		/// Gets the point that was changed.
		/// </summary>
		public PointD PointChanged
		{
			get
			{
				// A null array yields PointD.Empty; an empty array passed to the multi-point
				// constructor would throw here, as index 0 is read without a length check.
				if (m_PointsChanged == null)
					return PointD.Empty;
				else
					return m_PointsChanged[0];
			}
		}
		/// <summary>
		/// Gets the points that were changed.
		/// </summary>
		public PointD[] PointsChanged
		{
			get { return m_PointsChanged; }
		}
		/// <summary>
		/// Gets the extents of the area changed.
		/// </summary>
		public BoundingBox AreaChanged
		{
			get { return m_AreaChanged; }
		}
		#region Class constructors
		/// <summary>
		/// Ctor
		/// </summary>
		public MatrixChangedEventArgs()
			: base()
		{
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_ValuesChangedEnum">Enum value of action that caused the change.</param>
		public MatrixChangedEventArgs(MatrixValuesChangedEnum a_ValuesChangedEnum)
			: this()
		{
			m_ValuesChangedEnum = a_ValuesChangedEnum;
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_ValuesChangedEnum">Enum value of action that caused the change.</param>
		/// <param name="a_SinglePointChanged">Location changed.</param>
		public MatrixChangedEventArgs(MatrixValuesChangedEnum a_ValuesChangedEnum,PointD a_SinglePointChanged)
			:this(a_ValuesChangedEnum)
		{
			// Wrapping the single point in a one-element array lets PointChanged and PointsChanged
			// serve both the single- and multi-point cases.
			m_PointsChanged = new PointD[1];
			m_PointsChanged[0] = a_SinglePointChanged;
		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_ValuesChangedEnum">Enum value of action that caused the change.</param>
		/// <param name="a_MultiplePointsChanged">List of points changed.</param>
		public MatrixChangedEventArgs(MatrixValuesChangedEnum a_ValuesChangedEnum, PointD[] a_MultiplePointsChanged)
			: this(a_ValuesChangedEnum)
		{
			// The caller's array is stored as given, so later changes the caller makes to it show
			// through PointsChanged.
			m_PointsChanged = a_MultiplePointsChanged;

		}
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="a_ValuesChangedEnum">Enum value of action that caused the change.</param>
		/// <param name="a_AreaChanged">Extents of the area changed.</param>
		public MatrixChangedEventArgs(MatrixValuesChangedEnum a_ValuesChangedEnum, BoundingBox a_AreaChanged)
			: this(a_ValuesChangedEnum)
		{
			// Only the area is set here; PointsChanged stays null and PointChanged returns
			// PointD.Empty.
			m_AreaChanged = a_AreaChanged;
		}
		#endregion
	}
}
