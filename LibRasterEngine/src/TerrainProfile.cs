/*
 * Builds an elevation profile between two points from a terrain raster, reusing a cached
 * RasterMatrix while it still covers the request. ExtractTerrainProfile stores the k factor and
 * calls PrepareTerrainMatrix to reuse or load a matrix whose area and resolution come from the
 * path and the point spacing. It then computes bearing, length and point count, and has the matrix
 * fill this profile. Minimum and maximum elevations stay cached as NaN until first read. Every
 * elevation and distance index is taken relative to m_FirstTerrainPointIndex.
 */
using System;
using LibCore.Geometry;
using LibCore.Geo;
using LibCore.Units;
using LibCore.Helpers;

using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;


namespace LibRasterEngine
{
  [Serializable]
  public class TerrainProfile : GeoProfile
  {
    protected double m_KFactor;

    /// <summary>
    /// Quick K factor usage.
    /// </summary>
    protected bool m_ApplyKFactor = true;

    private bool m_TerrainProfileInterpolation = true;

    /// <summary>
    /// Private and never reassigned here, so it stays 0; the indices passed to the accessors below
    /// are offset by it.
    /// </summary>
    private int m_FirstTerrainPointIndex = 0;
    private string m_TerainRasterSourceName;

    /// <summary>
    /// Cached between extractions together with m_TerainRasterSourceName, and reused while it
    /// covers the new path.
    /// </summary>
    private RasterMatrix m_TerrainMatrix;

    public double KFactor
    {
      get { return m_KFactor; }
      set 
      {
        m_KFactor = value;
        ApplyKFactor();
      }
    }

    /// <summary>
    /// Returns the number of points in this terrain profile. The first two points are the original 
    /// profile start and end lat/lons.
    /// </summary>
    public int NumTerrainPoints
    {
      get { return m_NumPoints - m_FirstTerrainPointIndex; }
    }

    /// <summary>
    /// Terrain Profile index of the first point on the terrain profile line
    /// </summary>
    public int FirstTerrainPointIndex
    {
      get { return m_FirstTerrainPointIndex; }
    }

    public Meter FirstPointElevation
    {
      get
      {
        // Returns NaN when there is no data; LastPointElevation uses the last index, m_NumPoints -
        // 1, in the same way.
        if (m_ProfileData != null && m_NumPoints > 0)
        {
          return m_ProfileData[m_FirstTerrainPointIndex];
        }
        else
        {
          return double.NaN;
        }
      }

      set
      {
        if (m_ProfileData != null && m_NumPoints > 0)
        {
          m_ProfileData[m_FirstTerrainPointIndex] = (float)value.Value;
        }
      }
    }

    public Meter LastPointElevation
    {
      get
      {
        if (m_ProfileData != null && m_NumPoints > 0)
        {
          return m_ProfileData[m_NumPoints - 1];
        }
        else
        {
          return double.NaN;
        }
      }

      set
      {
        if (m_ProfileData != null && m_NumPoints > 0)
        {
          m_ProfileData[m_NumPoints - 1] = (float)value.Value;
        }
      }
    }

    /// <summary>
    /// NaN marks the cached value as not computed; if every sample is NaN it stays NaN, so each
    /// read rescans the data.
    /// </summary>
    private float m_MinProfileData = float.NaN;
    public Meter MinProfileElevation
    {
      get 
      {
        if (float.IsNaN(m_MinProfileData))
        {
          CalculateMinMax();
        }

        return m_MinProfileData;
      }
    }

    private float m_MaxProfileData = float.NaN;
    public Meter MaxProfileElevation
    {
      get 
      {
        if (float.IsNaN(m_MaxProfileData))
        {
          CalculateMinMax();
        }

        return m_MaxProfileData;
      }
    }

    #region construction
    /// <summary>
    /// Initializes a new instance of the Profile class that is empty and has the default initial capacity.
    /// </summary>
    public TerrainProfile(int a_Capacity, int a_QuantumPercent, bool a_MaintainProfilePointOffsets, 
                          GeoCalcMethodEnum a_GeoCalcMethod, double a_KFactor)
      : base(a_Capacity, a_QuantumPercent, a_MaintainProfilePointOffsets, a_GeoCalcMethod)
    {
      m_KFactor = a_KFactor;
    }
    #endregion construction


    #region K Factor
    public Meter GetEarthBulgeAtDistance(Kilometer a_DistanceInKm)
    {
      if (m_ApplyKFactor == true)
      {
        // The bulge is d(L-d)/(12.746 k) with distances in km, giving metres: for L = 40, d = 10
        // and k = 4/3 it is 300 / 16.99 = 17.7 m. GetTerrainProfileData decides on curvature from
        // the range of k alone, so m_ApplyKFactor affects only this method.
        Meter res = (Meter)(a_DistanceInKm.Value * (m_TotalLength.Value - a_DistanceInKm.Value) / (12.74600448 * m_KFactor));

        return res;
      }

      return (Meter)0;
    }

    protected void ApplyKFactor()
    {
    }
    #endregion K Factor

    public bool PrepareTerrainMatrix(LatLon a_StartLatLon, LatLon a_EndLatLon, Meter a_PointSpacing, string a_TerrainDataSource)
    {
      bool createTerrainMatrix = true;

      // check if matrix na data has been created - going to be a null check
      if (m_TerrainMatrix != null && m_TerrainMatrix.CoordinateSystem != null && m_TerrainMatrix.Matrix != null)
      {
        // check if terrain source is the same
        LatLonBoundingBox boundingBox = m_TerrainMatrix.CoordinateSystem.Extent;
        if (boundingBox.Contains(a_StartLatLon) == true)
        {
          // Reuse needs both ends inside the cached extent, the same source name and a cached
          // Resolution below a_PointSpacing; otherwise a new matrix is built.
          if (m_TerrainMatrix.CoordinateSystem.Extent.Contains(a_EndLatLon) == true &&
              string.Compare(a_TerrainDataSource, m_TerainRasterSourceName) == 0 &&
              m_TerrainMatrix.CoordinateSystem.Resolution < a_PointSpacing)
          {
            createTerrainMatrix = false;
          }
        }
      }

      if (createTerrainMatrix == true)
      {
        if (string.IsNullOrEmpty(a_TerrainDataSource))
        {
          LibCore.Log.Error("A valid Terrain raster Source Name is required in ExtractTerrainProfile(...).");
          return false;
        }

        // The old matrix is dropped and a collection is forced before the next one is allocated.
        if (m_TerrainMatrix != null)
        {
          m_TerrainMatrix = null;
          GC.Collect();
        }

        // The area is centred on the lat/lon midpoint and starts at half the path length, with a
        // minimum of 5 km.
        LatLon centerLatLon = new LatLon(( a_StartLatLon.Lat + a_EndLatLon.Lat ) / 2,
          (a_StartLatLon.Lon + a_EndLatLon.Lon) / 2);
        Kilometer areaSize = (a_EndLatLon - a_StartLatLon) / (Kilometer)2;

        if (areaSize < (Kilometer)5.0)
        {
          areaSize = (Kilometer)5;
        }

        // Smaller areas get more margin: a 200 km path gives 100 km, which falls in the under-250
        // band, so the factor 1.5 makes it 150 km.
        double areaConstant = 1.7;
        if (areaSize < (Kilometer)50)
        {
          areaConstant = 1.7;
        }
        else if (areaSize < 100)
        {
          areaConstant = 1.6;
        }
        else if (areaSize < 250)
        {
          areaConstant = 1.5;
        }
        else if (areaSize < 500)
        {
          areaConstant = 1.4;
        }
        else
        {
          areaConstant = 1.25;
        }

        areaSize *= (Kilometer)areaConstant;
        
        LatLonBoundingBox boxCoords = new LatLonBoundingBox(centerLatLon, areaSize);

        // calc material res needed
        Degree desiredRes = LibCore.Geo.GeoCalc.GetResolution(a_PointSpacing, m_GeoCalcMethod);
        
        // Grid spacing is 60 % of the angle matching the point spacing, then clamped between one
        // arc-second (1/3600 degree) and 0.1 degree.
        desiredRes *= 0.60;

        Degree minRes = 0.00027777777777777778;
        Degree maxRes = 0.10;

        if (desiredRes < minRes)
        {
          desiredRes = minRes;
        }
        else if (desiredRes > maxRes)
        {
          desiredRes = maxRes;
        }

        double resolution = (desiredRes.Value * 3600);

        // The floor is 3 arc-seconds unless the source name contains a numeric word, as in
        // "Terrain 30", which sets it to 30. Example: 0.0005 degrees is 1.8 seconds, below 3, so
        // the grid becomes 3/3600 degrees.
        double minTerrainResolutionSecs = 3;
        
        foreach (string strVal in a_TerrainDataSource.Split(new Char[] { ' ' },
                          StringSplitOptions.RemoveEmptyEntries))
        {
          if (StringHelper.IsNumeric(strVal) == true)
          {
            minTerrainResolutionSecs = Convert.ToDouble(strVal);
            break;
          }
        }

        if (resolution < minTerrainResolutionSecs)
        {
          resolution = minTerrainResolutionSecs;
          desiredRes = (Degree)(resolution / 3600);
        }

        int numXPoints = ((int)(((Degree)boxCoords.Width) / desiredRes));
        int numYPoints = ((int)(((Degree)boxCoords.Height) / desiredRes));

        if (numXPoints < 8)
        {
          numXPoints = 8;
        }
        if (numXPoints > 5000)
        {
          numXPoints = 5000;
        }

        if (numYPoints < 8)
        {
          numYPoints = 8;
        }
        if (numYPoints > 5000)
        {
          numYPoints = 5000;
        }

        LatLonCoordinateSystem tempCoord = new LatLonCoordinateSystem(boxCoords, desiredRes.Value);

        // Reading Matrix loads a backwards-compatible result and gives null if loading failed; the
        // old matrix has already been dropped, so a failure leaves nothing cached.
        RasterMatrix terrainMatrix = terrainMatrix = RasterCompatibilityHelper.LoadMatrix(a_TerrainDataSource, tempCoord);
        float[,] matrix = terrainMatrix.Matrix;
        if (matrix == null)
        {
          LibCore.Log.Error("Invalid Terrain Matrix in ExtractTerrainProfile()");
          return false;
        }

        LibCore.Log.Debug("Terrain Matrix NumYPoints = " + matrix.GetLength(0) +
                          "Terrain Matrix NumXPoints = " + matrix.GetLength(1) +
                          "Terrain resolution = " + resolution);
        m_TerrainMatrix = terrainMatrix;
        m_TerainRasterSourceName = a_TerrainDataSource;
      }

      return true;
    }

    public bool ExtractTerrainProfile(LatLon a_StartLatLon, LatLon a_EndLatLon, Meter a_PointSpacing,
                                      double a_KFactor, bool a_ApplyKFactor,
                                      string a_TerrainDataSource, GeoCalcMethodEnum a_GeoCalcMethod)
    {
      // The k factor and the flag are stored before the matrix is prepared, and they stay set even
      // when preparation fails.
      m_KFactor = a_KFactor;
      m_ApplyKFactor = a_ApplyKFactor;
      if (PrepareTerrainMatrix(a_StartLatLon, a_EndLatLon, a_PointSpacing, a_TerrainDataSource) == true)
      {
        GeoCalc.GetBearingAndDistance(a_StartLatLon, a_EndLatLon, a_GeoCalcMethod, out m_Bearing, out m_TotalLength);
        m_DistanceBetweenPoints = (Kilometer)a_PointSpacing;

        // calc exact num points needed
        int numPoints = (int)(m_TotalLength.Value / m_DistanceBetweenPoints.Value);
        // The point count is floor(L / spacing) + 1, so 10 km at 0.5 km spacing gives 21 points; a
        // path shorter than one spacing falls back to its two ends, spaced by the full length.
        if (numPoints > 0)
        {
          numPoints++; // need one more point, as measured from edge to edge of the extraction area
        }

        if (numPoints < 2)
        {
          numPoints = 2;
          m_DistanceBetweenPoints = m_TotalLength;
        }

        // Old profile data is cleared before the matrix writes the new samples.
        ClearData();

        m_TerrainMatrix.GetTerrainProfileData(a_StartLatLon, a_EndLatLon, numPoints,
                                              a_GeoCalcMethod, this,
                                              m_TerrainProfileInterpolation, m_FirstTerrainPointIndex, m_KFactor);
        // The cached extremes are reset so the next read recomputes them from the new samples.
        m_MinProfileData = float.NaN;
        m_MaxProfileData = float.NaN;

        return true;
      }
      else
      {
        return false;
      }

    }

    public void CalculateMinMax()
    {
      m_MinProfileData = float.NaN;
      m_MaxProfileData = float.NaN;

      if (m_ProfileData != null && m_ProfileData.Length > 0)
      {
        float value;
        // Scans only terrain points, skipping NaN samples such as points outside the raster grid.
        for (int x = m_FirstTerrainPointIndex; x < m_NumPoints; x++)
        {
          value = m_ProfileData[x];
          if (!float.IsNaN(value))
          {
            if (float.IsNaN(m_MinProfileData) || value < m_MinProfileData)
            {
              m_MinProfileData = value;
            }
            if (float.IsNaN(m_MaxProfileData) || value > m_MaxProfileData)
            {
              m_MaxProfileData = value;
            }
          }
        }
      }
    }

    public Meter GetEvelationAtPoint(int a_PointIndex)
    {
      // The index counts from the first terrain point; only the upper bound is checked, and an
      // out-of-range index logs an error and yields NaN.
      if (a_PointIndex >= m_NumPoints - m_FirstTerrainPointIndex)
      {
        LibCore.Log.Error("Index out of range in GetEvelationAtPoint()");
        return double.NaN;
      }

      return m_ProfileData[a_PointIndex + m_FirstTerrainPointIndex];
    }

    public Kilometer GetDistanceToPoint(int a_PointIndex)
    {
      if (a_PointIndex >= m_NumPoints - m_FirstTerrainPointIndex)
      {
        LibCore.Log.Error("Index out of range in GetEvelationAtPoint()");
        return double.NaN;
      }

      // With stored distances the per-point value is returned; otherwise it is spacing times
      // index, so index 4 at 0.5 km gives 2 km.
      if (m_MaintainPointDistances == true)
      {
        return m_PointDistances[a_PointIndex + m_FirstTerrainPointIndex];
      }
      else
      {
        return m_DistanceBetweenPoints * a_PointIndex;
      }
    }
  }
}
