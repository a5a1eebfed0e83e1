using System;
using LibCore.Geometry;

namespace LibPointCollections.CoordinateSystems
{
	/// <summary>
	/// An extent in the coordinates of a coordinate system: Location is the upper left (NW) point,
	/// Width grows to the right and Height downwards (toward smaller Y, e.g. south).
	/// </summary>
	[Serializable]
	public struct BoundingBox
	{
		public static readonly BoundingBox Empty = new BoundingBox();

		private PointD m_Location;
		private SizeD m_Size;

		public BoundingBox(PointD a_Location, SizeD a_Size)
		{
			m_Location = a_Location;
			m_Size = a_Size;
		}

		public double X { get { return m_Location.X; } }
		public double Y { get { return m_Location.Y; } }
		public double Width { get { return m_Size.Width; } }
		public double Height { get { return m_Size.Height; } }

		/// <summary>The upper left (NW) point.</summary>
		public PointD Location { get { return m_Location; } }

		/// <summary>The lower right (SE) point.</summary>
		public PointD BottomRightLocation { get { return new PointD(X + Width, Y - Height); } }

		/// <summary>True when the two extents overlap or touch.</summary>
		public bool IntersectsWith(BoundingBox a_Other)
		{
			return a_Other.X <= X + Width && X <= a_Other.X + a_Other.Width &&
				   a_Other.Y - a_Other.Height <= Y && Y - Height <= a_Other.Y;
		}
	}
}
