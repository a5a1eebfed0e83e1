/*
 * Turns a polygon, given directly or built from a contour's lon/lat rows, into an area in square
 * kilometres and a population count. Calculate converts the polygon's planar area in square
 * degrees to square kilometres. It then walks the default population database's records in the
 * polygon's bounding box and keeps those that Contains places inside the shape and that pass the
 * optional matrix filter. It sums the chosen race's population and stores the results in AreaSqKm
 * and Population. The geometry and matrices are not serialized, so a deserialized instance keeps
 * only its numbers and names.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LibCore;
using LibCore.Geo;
using LibGeotools.Geometries;
using LibPointCollections.CoordinateSystems;
using LibPopulationEngine;

namespace LibPropagation
{
    /// <summary>
    /// An area (a polygon in lon/lat degrees) with the area and population counted inside it.
    /// When population matrices are set, only the population points they accept are counted.
    /// </summary>
    [Serializable]
    public class PopulationGeometry
    {
        /// <summary>
        /// Squared, this turns square degrees into square kilometres; the cosine of latitude in
        /// Calculate narrows the east-west side.
        /// </summary>
        private const double c_KmPerDegree = 111.32;

        private string m_Name;
        /// <summary>
        /// Null after deserialization, so Calculate returns false until a geometry is set again.
        /// </summary>
        [NonSerialized] private Geometry m_Geometry;
        private PopulationRaceEnum m_PopulationRace = PopulationRaceEnum.Total;
        private double m_AreaSqKm;
        private double m_Population;
        private string m_PopulationDataSourceName;
        /// <summary>
        /// Null means every population point inside the polygon is counted.
        /// </summary>
        [NonSerialized] private List<PopulationMatrixEx> m_PopulationMatrices;

        public PopulationGeometry(Geometry a_Geometry, string a_Name, PopulationRaceEnum a_PopulationRace)
        {
            m_Geometry = a_Geometry;
            m_Name = a_Name;
            m_PopulationRace = a_PopulationRace;
        }

        /// <summary>
        /// The polygon through the contour's points.
        /// </summary>
        public PopulationGeometry(ContourBase a_Contour)
        {
            m_Name = a_Contour.Name;
            DataTable l_Table = (a_Contour.ContourDataSet != null) ? a_Contour.ContourDataSet.Tables["ContourData"] : null;
            // Fewer than three rows cannot form a polygon; the geometry stays null and Calculate
            // later returns false.
            if (l_Table == null || l_Table.Rows.Count < 3)
            {
                return;
            }
            CoordinateCollection l_Coordinates = new CoordinateCollection(l_Table.Rows.Count + 1);
            foreach (DataRow l_Row in l_Table.Rows)
            {
                // The Lon and Lat columns must hold doubles, since the casts unbox.
                l_Coordinates.Add(new Coordinate((double)l_Row["Lon"], (double)l_Row["Lat"]));
            }
            // Repeats the first point so the ring is closed; the capacity of Count + 1 leaves room
            // for it.
            l_Coordinates.Add(new Coordinate(l_Coordinates[0].X, l_Coordinates[0].Y));
            GeometryFactory l_Factory = new GeometryFactory();
            m_Geometry = l_Factory.CreatePolygon(l_Factory.CreateLinearRing(l_Coordinates));
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Geometry Geometry
        {
            get { return m_Geometry; }
            set { m_Geometry = value; }
        }

        public double AreaSqKm
        {
            get { return m_AreaSqKm; }
            set { m_AreaSqKm = value; }
        }

        public double Population
        {
            get { return m_Population; }
            set { m_Population = value; }
        }

        public string PopulationDataSourceName
        {
            get { return m_PopulationDataSourceName; }
            set { m_PopulationDataSourceName = value; }
        }

        public List<PopulationMatrixEx> PopulationMatrices
        {
            get { return m_PopulationMatrices; }
            set { m_PopulationMatrices = value; }
        }

        /// <summary>
        /// Counts the area and the population of the default population database inside the geometry.
        /// </summary>
        public bool Calculate()
        {
            // Reset first so a false return leaves no stale result; when only the database is
            // missing, the area is still filled in.
            m_AreaSqKm = 0;
            m_Population = 0;
            if (m_Geometry == null || m_Geometry.IsEmpty())
            {
                return false;
            }

            Envelope l_Envelope = m_Geometry.GetEnvelopeInternal();
            double l_MidLat = (l_Envelope.MinimumY + l_Envelope.MaximumY) / 2.0;
            // Example: one square degree centred on latitude 60 gives 111.32 x 111.32 x 0.5, about
            // 6196 square kilometres.
            m_AreaSqKm = m_Geometry.GetArea() * c_KmPerDegree * c_KmPerDegree * Math.Cos(l_MidLat * Math.PI / 180.0);

            PopulationDatabase l_Database = PopulationEngine.Instance.DefaultPopulationDatabase;
            if (l_Database == null)
            {
                Log.Error("No population database: the population of " + m_Name + " is not counted.");
                return false;
            }

            // The corners are top-left (maximum latitude, minimum longitude) and bottom-right
            // (minimum latitude, maximum longitude). The exact polygon test below drops records
            // that lie in this box but outside the shape.
            LatLonBoundingBox l_Box = new LatLonBoundingBox(new LatLon(l_Envelope.MaximumY, l_Envelope.MinimumX),
                new LatLon(l_Envelope.MinimumY, l_Envelope.MaximumX));
            double l_Population = 0;
            foreach (PopulationRecordEx l_Record in new PopulationAreaIterator(l_Box, l_Database))
            {
                if (!Contains(m_Geometry, l_Record.Lon, l_Record.Lat))
                {
                    continue;
                }
                if (m_PopulationMatrices != null && !PopulationMatrixContingHelper.IsCountableMatrixPoint(l_Record.LocationLatLon, m_PopulationMatrices))
                {
                    continue;
                }
                l_Population += l_Record.PopulationRecord.GetPopulation(m_PopulationRace);
            }
            m_Population = l_Population;
            return true;
        }

        private static bool Contains(Geometry a_Geometry, double a_X, double a_Y)
        {
            // A point must lie inside the shell and outside every hole.
            if (a_Geometry is Polygon)
            {
                Polygon l_Polygon = (Polygon)a_Geometry;
                if (!RingContains(l_Polygon.Shell.GetCoordinates(), a_X, a_Y))
                {
                    return false;
                }
                foreach (LinearRing l_Hole in l_Polygon.Holes)
                {
                    if (RingContains(l_Hole.GetCoordinates(), a_X, a_Y))
                    {
                        return false;
                    }
                }
                return true;
            }
            // A collection holds the point when any part does; any other geometry type holds
            // nothing.
            if (a_Geometry is GeometryCollection)
            {
                foreach (Geometry l_Part in ((GeometryCollection)a_Geometry).GeometryArray)
                {
                    if (Contains(l_Part, a_X, a_Y))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // Ray casting: an odd number of edge crossings to the right means inside.
        private static bool RingContains(CoordinateCollection a_Ring, double a_X, double a_Y)
        {
            bool l_Inside = false;
            // j trails i by one, starting at the last point, so every edge, the last-to-first one
            // included, is tested once.
            for (int i = 0, j = a_Ring.Count - 1; i < a_Ring.Count; j = i++)
            {
                Coordinate a = a_Ring[i];
                Coordinate b = a_Ring[j];
                // Only edges that straddle the point's latitude pass the first test, so horizontal
                // edges never reach the division. Example: for the unit square and point (0.5,
                // 0.5), the right edge crosses at x = 1 and counts because 0.5 < 1. The left edge
                // crosses at x = 0 and does not count, so there is one crossing and the point is
                // inside.
                if (((a.Y > a_Y) != (b.Y > a_Y)) && (a_X < (b.X - a.X) * (a_Y - a.Y) / (b.Y - a.Y) + a.X))
                {
                    l_Inside = !l_Inside;
                }
            }
            return l_Inside;
        }
    }
}
