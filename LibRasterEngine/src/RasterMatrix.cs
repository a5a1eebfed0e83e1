/*
 * Supplies a GeoMatrixF whose values either come from the raster engine on demand or are copied
 * from an already filled GeoMatrixF. Matrices built from a coordinate system and a raster source
 * name are backwards compatible. For them, reading Matrix calls BeginLoading, which asks the
 * engine for the raster, and then Wait, which blocks on the same RasterInfo. Matrices built from a
 * GeoMatrixF count as loaded and never reload. The class also serializes its source and load
 * state, raises NameChanged on renames, and samples terrain profiles with an optional
 * earth-curvature offset.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using LibCore.Geometry;
using LibCore.Geo;
using LibCore.Units;
using LibCore.Interfaces;

using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;


namespace LibRasterEngine
{
  [Serializable]
  public class RasterMatrix:  
    GeoMatrixF,
    ISerializable,
    IUniquelyNamed
  {
    public const int c_ClassVersion = 1;

    public override float[,] Matrix
    {
      get
      {
        // Any exception from loading or waiting yields null instead of propagating, so callers
        // must check the result for null.
        if (m_IsBackwardsCompatible)
        {
          try
          {
            BeginLoading();
            Wait(); // if the LoadRasterAsync was called, this waits until the matrix is loaded
                    // if we are still using the old "one time only" load method the matrix is already loaded 
                    // and this returns immediately.
          }
          catch (Exception)
          {
            return null;
          }
        }

        return base.Matrix;
      }
    }

    public string RasterSource
    {
      get { return m_RasterSourceName; }
    }

    protected RasterInfo m_RasterInfo = new RasterInfo();
    protected string m_RasterSourceName = String.Empty;

    /// <summary>
    /// True means a load from the engine is due: Create and Shift set it, and BeginLoading clears
    /// it before loading, so each request triggers at most one load.
    /// </summary>
    protected bool m_IsLoaded;

    private bool m_IsBackwardsCompatible = true;

    public RasterMatrix()
      : base()
    {
    }

    public RasterMatrix(LatLonCoordinateSystem a_CoordinateSystem, string a_RasterSource)
    {
      m_RasterSourceName = a_RasterSource;
      CoordinateSystem = a_CoordinateSystem;
    }

    public RasterMatrix(LatLonCoordinateSystem a_CoordinateSystem)
      : this(a_CoordinateSystem, RasterEngine.Instance.DefaultRasterSource)
    {
    }

    /// <summary>
    /// Wraps existing values: the matrix counts as loaded and is not backwards compatible, so
    /// Matrix returns the base data directly and Shift really moves values.
    /// </summary>
    public RasterMatrix(GeoMatrixF a_GeoMatrix)
      : base(a_GeoMatrix)
    {
      m_IsLoaded = true;
      m_IsBackwardsCompatible = false;
    }


    protected override void Create()
    {
      // Throws before allocating when no coordinate system is set; after base.Create the new grid
      // is flagged so its values are fetched on the next Matrix read.
      if (m_CoordinateSystem == null)
      {
        ArgumentException ex = new ArgumentException("Raster Coordinate system must be LatLonCoordinateSystem", "a_CoordinateSystem");
        LibCore.Log.Error("Throwing ArgumentException in Create().", ex);
        throw ex;
      }

      base.Create();
      m_IsLoaded = true;
    }

    protected void BeginLoading()
    {
      if (m_IsLoaded)
      {
        m_IsLoaded = false;

        m_RasterInfo.LatLonCoordinateSystem = m_CoordinateSystem;
        m_RasterInfo.RasterSourceName = m_RasterSourceName;
        m_RasterInfo.RasterLoadedCallback = RasterLoadedCallback;

        // Load the raster synchronously
        float[,] matrix = RasterEngine.Instance.LoadRaster(m_RasterInfo);

        // The loaded array is kept only when its rows match NumYPoints and its columns match
        // NumXPoints; a mismatched result leaves m_Matrix as it was.
        if (m_CoordinateSystem.NumYPoints == matrix.GetLength(0) &&
            m_CoordinateSystem.NumXPoints == matrix.GetLength(1))
        {
          m_Matrix = matrix;
        }
      }
    }

    public RasterMatrix(SerializationInfo info, StreamingContext context)
    {
      int version = info.GetInt32("c_ClassVersion");

      m_RasterInfo = info.GetValue("m_RasterInfo", typeof(RasterInfo)) as RasterInfo;
      m_RasterSourceName = info.GetString("m_RasterSourceName");
      m_IsLoaded = info.GetBoolean("m_IsLoaded");

      m_UniqueName = info.GetString("m_UniqueName");
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("c_ClassVersion", c_ClassVersion);

      info.AddValue("m_RasterInfo", m_RasterInfo);
      info.AddValue("m_RasterSourceName", m_RasterSourceName);
      info.AddValue("m_IsLoaded", m_IsLoaded);

      info.AddValue("m_UniqueName", m_UniqueName);
    }

    #region Threaded code
    /// <summary>
    /// Blocks the calling thread until the RasterLoadThreaded is complete.
    /// </summary>
    public void Wait()
    {
      RasterEngine.Instance.Wait(m_RasterInfo);
    }

    /// <summary>
    /// Blocks the calling thread until the RasterLoadThreaded is complete.
    /// </summary>
    /// <param name="a_Milliseconds"></param>
    public void Wait(int a_Milliseconds)
    {
      RasterEngine.Instance.Wait(a_Milliseconds, m_RasterInfo);
    }
    #endregion Threaded code


    private object m_LockRasterLoadedCallback = new Object();

    protected void RasterLoadedCallback(float[,] a_Raster)
    {
      lock (m_LockRasterLoadedCallback)
      {
        m_Matrix = a_Raster;
      }
    }

    /// <summary>
    /// Sets are repositions the values in a raster. 
    /// It also marks the Dirty flag so next time the raster is used it will be automatically reloaded;
    /// a matrix built from a GeoMatrixF has no raster to reload, so its values are moved here.
    /// </summary>
    /// <param name="a_SrcPointIndex"></param>
    /// <param name="a_DestPointIndex"></param>
    public override void Shift(Point a_SrcPointIndex, Point a_DestPointIndex, int a_NumXPoints, int a_NumYPoints)
    {
      // For engine-backed matrices nothing is moved; the flag is set so that the next Matrix read
      // reloads the raster for the current coordinate system.
      if (!m_IsBackwardsCompatible)
      {
        base.Shift(a_SrcPointIndex, a_DestPointIndex, a_NumXPoints, a_NumYPoints);
        return;
      }
      m_IsLoaded = true;
    }


    public void SaveRaster()
    {
      RasterEngine.Instance.SaveRaster(this, m_RasterSourceName);
    }

    public virtual bool GetTerrainProfileData(LatLon a_StartCoord, LatLon a_EndCoord,
                                              int a_NumPoints, GeoCalcMethodEnum a_GeoCalcMethod,
                                              TerrainProfile a_TerrainProfile, bool a_TerrainProfileInterpolation,
                                              int a_FirstPointIndex, double a_kFactor)
    {
      // Fewer than two points would make the spacing below divide by zero, so such calls log and
      // return false.
      if (a_NumPoints < 2)
      {
        LibCore.Log.Exception("Invalid Number of points provided");
        return false;
      }

      // Reserves room for the points before a_FirstPointIndex, the a_NumPoints profile points and
      // one more, then fills in the great-circle point coordinates.
      a_TerrainProfile.BeginEdit(a_FirstPointIndex + a_NumPoints +1,
        false);
      a_TerrainProfile.SetGCProfileCoordinates(a_StartCoord, a_EndCoord, a_GeoCalcMethod, a_FirstPointIndex, a_NumPoints);

      float value;
      double curveOffset;
      double totalProfileLen = 0;
      double distBetweenPoints = 0;

      double distToPoint = 0;
      double bulgeConstant = 0;

      totalProfileLen = (a_EndCoord - a_StartCoord).Value;
      distBetweenPoints = totalProfileLen / (a_NumPoints - 1);

      a_TerrainProfile.NumPoints = a_NumPoints;

      bool applyCurve;
      // Curvature is applied only when |k| lies strictly between 0.1 and 1e9; a negative k keeps
      // its sign in bulgeConstant and lowers the values instead.
      double locKFactor = Math.Abs(a_kFactor);
      bulgeConstant = 12.74600448 * a_kFactor;

      if (locKFactor > 0.1 && locKFactor < 1000000000)
      {
        applyCurve = true;
      }
      else
      {
        applyCurve = false;
      }

      int numXPoints = m_Matrix.GetLength(1);
      int numYPoints = m_Matrix.GetLength(0);

      int xIndex, yIndex;

      LatLon[] profilePoints = a_TerrainProfile.ProfilePoints;
      float[] profileData = a_TerrainProfile.ProfileData;

      for (int x = 0; x < a_NumPoints; x++)
      {
        // Each point takes the cell that GetIndex returns, read directly from m_Matrix, so the
        // raster must already be loaded; points outside the grid get NaN, which stays NaN after
        // the offset.
        m_CoordinateSystem.GetIndex(profilePoints[a_FirstPointIndex + x], out xIndex, out yIndex);
        if (xIndex >= 0 && xIndex < numXPoints && yIndex >= 0 && yIndex < numYPoints)
        {
          value = m_Matrix[yIndex, xIndex];
        }
        else
        {
          value = float.NaN;
        }

        if (applyCurve == true)
        {
          distToPoint = x * distBetweenPoints;
          // The offset is d(L-d)/(12.746 k) with distances in km: for L = 50 and k = 4/3, the
          // midpoint d = 25 gets 625 / 16.99 = 36.8, and both ends get 0.
          curveOffset = (distToPoint * (totalProfileLen - distToPoint) / bulgeConstant);
          value += (float)curveOffset;
        }

        profileData[a_FirstPointIndex + x] = value;
      }

      a_TerrainProfile.EndEdit();

      return true;
    }

    #region IUniquelyNamed
    protected string m_UniqueName;
    public string UniqueName
    {
      get { return m_UniqueName; }
      set 
      {
        string oldName = m_UniqueName;
        m_UniqueName = value;
        // NameChanged is raised on every assignment, even when the new name equals the old one.
        OnNameChanged(new NameChangedEventArgs(oldName, m_UniqueName));
      }
    }

    public event NameChangedEventHandler NameChanged;
    protected virtual void OnNameChanged(NameChangedEventArgs a_EventArgs)
    {
      if (NameChanged != null)
      {
        NameChanged(this, a_EventArgs);
      }
    }
    #endregion IUniquelyNamed
  }
}
