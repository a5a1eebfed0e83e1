using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

using CoordinateSystem = LibPointCollections.CoordinateSystems.CoordinateSystem;
using DrawingStyle     = LibCore.Graphics.DrawingStyle;

using Geometry           = LibGeotools.Geometries.Geometry;
using Point              = LibGeotools.Geometries.Point;
using LineString         = LibGeotools.Geometries.LineString;
using LinearRing         = LibGeotools.Geometries.LinearRing;
using Polygon            = LibGeotools.Geometries.Polygon;
using MultiPoint         = LibGeotools.Geometries.MultiPoint;
using MultiLineString    = LibGeotools.Geometries.MultiLineString;
using MultiPolygon       = LibGeotools.Geometries.MultiPolygon;
using GeometryCollection = LibGeotools.Geometries.GeometryCollection;

namespace LibGraphics.Drawing
{
	/// <summary>
	/// Draws a wide variety of geometries
	/// </summary>
	public sealed class GeotoolsDrawingHelper
	{
		//#####################
		private GeotoolsDrawingHelper() {}

		//#####################
		public static void DrawGeometry(Geometry a_Geometry, Graphics a_Graphics, DrawingStyle a_Style, CoordinateSystem a_CoordSys)
		{
			// Dispatch depends on the exact type name string from GetGeometryType. Any unlisted
			// type throws rather than being skipped.
			switch( a_Geometry.GetGeometryType() )
			{
				case "Point":
					DrawPoint((Point)a_Geometry, a_Graphics, a_Style, a_CoordSys);
					break;

				case "LineString":
					DrawLineString((LineString)a_Geometry, a_Graphics, a_Style, a_CoordSys);
					break;
					
				case "LinearRing":
					DrawLinearRing((LinearRing)a_Geometry, a_Graphics, a_Style, a_CoordSys);
					break;

				case "Polygon":
					DrawPolygon((Polygon)a_Geometry, a_Graphics, a_Style, a_CoordSys);
					break;

				case "MultiPoint":
					DrawMultiPoint((MultiPoint)a_Geometry, a_Graphics, a_Style, a_CoordSys);
					break;

				case "MultiLineString":
					DrawMultiLineString((MultiLineString)a_Geometry, a_Graphics, a_Style, a_CoordSys);
					break;

				case "MultiPolygon":
					DrawMultiPolygon((MultiPolygon)a_Geometry, a_Graphics, a_Style, a_CoordSys);
					break;

				case "GeometryCollection":
					DrawGeometryCollection((GeometryCollection)a_Geometry, a_Graphics, a_Style, a_CoordSys);
					break;

				default:
					throw new ArgumentException("Invalid Geometry Type");
			}
		}

		/// <summary>
		/// Most important! draws a vertex!
		/// </summary>
		public static void DrawPoint(Point a_Point, Graphics a_Graphics, DrawingStyle a_Style, CoordinateSystem a_CoordSys)
		{
			System.Drawing.Point t_Point = a_CoordSys.GetIndex(a_Point);
            int diameter = a_Style.PointDiameter;
            // The screen point is used as the top-left corner of the ellipse's bounding box, not
            // its centre, so the circle extends right and down by the diameter.
            a_Graphics.DrawEllipse(a_Style.Pen, t_Point.X, t_Point.Y, diameter, diameter);
		}

		/// <summary>
		/// Draws a LineString
		/// </summary>
		public static void DrawLineString(LineString a_LineString, Graphics a_Graphics, DrawingStyle a_Style, CoordinateSystem a_CoordSys)
		{
			ArrayList t_Coords = SieveLineString(a_LineString, a_CoordSys, a_Style.PixelSieveThreshold);
            // The sieve keeps one point for single-point strings and returns an empty list for
            // two-point strings that collapse onto one spot, so those draw nothing.
            if (t_Coords != null && t_Coords.Count > 1)
            {
                System.Drawing.Point[] t_Points = new System.Drawing.Point[t_Coords.Count];
                for (int i = 0; i < t_Points.Length; i++)
                {
                    t_Points[i] = a_CoordSys.GetIndex((Point)t_Coords[i]);
                }
                a_Graphics.DrawLines(a_Style.Pen, t_Points);
            }
		}

		/// <summary>
		/// Draws a LinearRing... the main difference is this one can be filled.
		/// </summary>
		public static void DrawLinearRing(LinearRing a_LinearRing, Graphics a_Graphics, DrawingStyle a_Style, CoordinateSystem a_CoordSys)
		{
			ArrayList t_Coords = SieveLineString(a_LinearRing, a_CoordSys, a_Style.PixelSieveThreshold);
			if (t_Coords != null && t_Coords.Count > 0)
			{
				System.Drawing.Point[] t_Points = new System.Drawing.Point[t_Coords.Count];
				for (int i = 0; i < t_Coords.Count; i++)
				{
					t_Points[i] = a_CoordSys.GetIndex((Point)t_Coords[i]);
				}
				// A filled ring gets no outline. An unfilled ring uses DrawLines, which does not
				// close the shape, so it relies on the ring's last point repeating its first.
				if (a_Style.FillPolygons)
				{
					a_Graphics.FillPolygon(a_Style.DrawingBrush, t_Points);
				}
				else // Don't fill, but draw lines.
				{
					a_Graphics.DrawLines(a_Style.Pen, t_Points);
				}
			}
		}

		/// <summary>
		/// Draw a Polygon
		/// </summary>
		public static void DrawPolygon(Polygon a_Polygon, Graphics a_Graphics, DrawingStyle a_Style, CoordinateSystem a_CoordSys)
		{
			// Holes are drawn with the same style after the shell. When filling is on, this paints
			// over them instead of cutting them out.
			DrawLinearRing(a_Polygon.Shell, a_Graphics, a_Style, a_CoordSys);
            foreach (LinearRing lr in a_Polygon.Holes)
            {
                DrawLinearRing(lr, a_Graphics, a_Style, a_CoordSys);
            }
		}

		/// <summary>
		/// Draws a MultiPoint
		/// </summary>
		public static void DrawMultiPoint(MultiPoint a_MultiPoint, Graphics a_Graphics, DrawingStyle a_Style, CoordinateSystem a_CoordSys)
		{
			foreach( Point t_Point in a_MultiPoint )
			{
				DrawPoint(t_Point, a_Graphics, a_Style, a_CoordSys);
			}
		}

		/// <summary>
		/// Draws a MultiLineString
		/// </summary>
		public static void DrawMultiLineString(MultiLineString a_MultiLineString, Graphics a_Graphics, DrawingStyle a_Style, CoordinateSystem a_CoordSys)
		{
			foreach( LineString t_LineString in  a_MultiLineString )
			{
				DrawLineString(t_LineString, a_Graphics, a_Style, a_CoordSys);
			}
		}

		/// <summary>
		/// Draws a MultiPolygon
		/// </summary>
		public static void DrawMultiPolygon(MultiPolygon a_MultiPolygon, Graphics a_Graphics, DrawingStyle a_Style, CoordinateSystem a_CoordSys)
		{
			foreach( Polygon t_Polygon in a_MultiPolygon )
			{
                DrawPolygon(t_Polygon, a_Graphics, a_Style, a_CoordSys);
			}
		}

		/// <summary>
		/// Draws a generic collection of random Geometries
		/// </summary>
		public static void DrawGeometryCollection(GeometryCollection a_Geometries, Graphics a_Graphics, DrawingStyle a_Style, CoordinateSystem a_CoordSys)
		{
			foreach( Geometry t_Geom in a_Geometries )
			{
				// Nested collections recurse back through the type dispatch. Any element of an
				// unsupported type throws and stops the rest.
				DrawGeometry(t_Geom, a_Graphics, a_Style, a_CoordSys);
			}
		}
        
		//#####################
		// Don't draw the same pixel over and over.  
		private static ArrayList SieveLineString(LineString a_LineStringToSieve, CoordinateSystem a_CoordSys, int a_PixelSieveThreshold)
		{
			ArrayList t_SievedPoints = new ArrayList();
			// The threshold in pixels is turned into coordinate units through Step. For example, a
			// Step of 0.5 with a threshold of 3 gives 1.5 units.
			double t_PixelSpace = a_CoordSys.Step * (double)a_PixelSieveThreshold;
			
			int numPoints = a_LineStringToSieve.GetNumPoints();
			double t_DeltaX = 0;
			double t_DeltaY = 0;
			double t_Distance = 0;
            Point t_Point0 = null;
            Point t_Point1 = null;
			for( int i=0; i < numPoints; i++ )
			{
				t_Point1 = a_LineStringToSieve.GetPointN(i);
				// The First and Last Point will always be added.
				if( i == 0 || i == numPoints - 1 )
				{
					t_Point0 = t_Point1;
					t_SievedPoints.Add(t_Point1);
				} // Add the first and last points 
				else // if the next point is more than 1 pixel away, then we should be able to draw it.
				{
					// Distance is measured from the last point that was kept, not the previous
					// input point, so a run of small steps is dropped until they add up past the
					// threshold.
					t_DeltaX = t_Point0.X - t_Point1.X;
					t_DeltaY = t_Point0.Y - t_Point1.Y;
					t_Distance = Math.Sqrt(t_DeltaX * t_DeltaX + t_DeltaY * t_DeltaY);
					if( t_Distance > t_PixelSpace )
					{
						t_Point0 = t_Point1;
						t_SievedPoints.Add(t_Point1);
					}
				}
			} // End Foreach Point in LineString

			// With only the two end points left, the line is dropped when they coincide within
			// 1e-12, or when they are closer than one threshold. Longer results are never dropped
			// here.
			if( t_SievedPoints.Count == 2 )
			{
				t_Point0 = (Point)t_SievedPoints[0];
				t_Point1 = (Point)t_SievedPoints[1];
				
				if (t_Point0.EqualsExact(t_Point1, 1e-12))
				{
					t_SievedPoints.Clear();
				}
				else
				{
					t_DeltaX = t_Point0.X - t_Point1.X;
					t_DeltaY = t_Point0.Y - t_Point1.Y;
					t_Distance = Math.Sqrt(t_DeltaX * t_DeltaX + t_DeltaY * t_DeltaY);
					// This uses a strict less-than, while the loop keeps points only when strictly
					// greater. End points exactly one threshold apart are therefore still drawn.
					if( t_Distance < t_PixelSpace )
					{
						t_SievedPoints.Clear();
					}
				}
			} // End If we have two points, and both are the same pixel.
		
			return t_SievedPoints;
		} // End SieveLineString(...)
	} // End of GeotoolsDrawingHelper
} // End of Namespace.
