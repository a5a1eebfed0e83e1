using System;
using System.Collections.Generic;

using LibCore;
using LibCore.Geo;
using LibGeotools.Geometries;
using LibPointCollections;
using LibPointCollections.Geo;
using LibPointCollections.CoordinateSystems;
using LibPopulationEngine;

namespace LibPropagation
{
  /// <summary>
  /// Represents resultant population, consisting from several subpopulations,
  /// considering union or intersection operators.
  /// </summary>
  [Serializable]
  public class PopulationGeometryStudy
  {
    private bool m_IsModified;
    private List<PopulationGeometryEx> m_PopulationGeometries;
    private List<PopulationMatrixEx> m_PopulationMatrices;
    private PopulationGeometry m_ResultantPopulationGeometry;

    #region Properties

    /// <summary>
    /// Not set by the edit methods here; callers maintain it.
    /// </summary>
    public bool IsModified
    {
      get { return this.m_IsModified; }
      set { this.m_IsModified = value; }
    }

    /// <summary>
    /// Collection of population geometries.
    /// </summary>
    public List<PopulationGeometryEx> PopulationGeometries
    {
      get { return this.m_PopulationGeometries; }
      set { this.m_PopulationGeometries = value; }
    }

    /// <summary>
    /// Collection of population matrices.
    /// </summary>
    public List<PopulationMatrixEx> PopulationMatrices
    {
      get { return this.m_PopulationMatrices; }
      set { this.m_PopulationMatrices = value; }
    }

    /// <summary>
    /// Zero until Calculate has produced a resultant.
    /// </summary>
    public double ResultantArea
    {
      get
      {
        if (this.m_ResultantPopulationGeometry == null) return 0;
        return this.m_ResultantPopulationGeometry.AreaSqKm;
      }
    }

    public double ResultantPopulation
    {
      get
      {
        if (this.m_ResultantPopulationGeometry == null) return 0;
        return this.m_ResultantPopulationGeometry.Population;
      }
    }

    /// <summary>
    /// Shows whether currect population geometry study is represented by at least one valid polygon or multi-polygon.
    /// </summary>
    public bool IsValidPolygon
    {
      // True when at least one shape is not Skip, even if that shape's geometry is null or empty,
      // which Calculate then passes over.
      get
      {
        if ((this.m_PopulationGeometries != null) && (this.m_PopulationGeometries.Count > 0))
        {
          foreach (PopulationGeometryEx pgx in this.m_PopulationGeometries)
          {
            if (pgx.GeometryOperation != GeometryOperationEnum.Skip) return true;
          }
        }

        return false;
      }
    }

    /// <summary>
    /// Shows whether currect population geometry study is represented by at least one valid population matrix.
    /// </summary>
    public bool IsValidMatrix
    {
      get
      {
        if ((this.m_PopulationMatrices != null) && (this.m_PopulationMatrices.Count > 0))
        {
          foreach (PopulationMatrixEx pmx in this.m_PopulationMatrices)
          {
            if (pmx.ComparisonOperator != ComparisonOperatorEnum.None) return true;
          }
        }

        return false;
      }
    }

    #endregion

    public PopulationGeometryStudy()
    {
      this.m_IsModified = false;
      this.m_PopulationGeometries = new List<PopulationGeometryEx>(32);
      this.m_PopulationMatrices = new List<PopulationMatrixEx>(8);
    }
    
    /// <summary>
    /// Adds selected propagation contour into the 
    /// collection of population geometries.
    /// </summary>
    /// <param name="a_PropagationContour"></param>
    public void Add(PropagationContour a_PropagationContour)
    {      
      PopulationGeometryEx p = new PopulationGeometryEx(a_PropagationContour);
      this.m_PopulationGeometries.Add(p);
    }

    /// <summary>
    /// Adds passed geometry into the collection of population geometries.
    /// </summary>
    /// <param name="a_Geometry"></param>
    public void Add(Geometry a_Geometry, string a_Name)
    {
      PopulationGeometryEx p = new PopulationGeometryEx(a_Geometry, a_Name);
      this.m_PopulationGeometries.Add(p);
    }

    /// <param name="a_Matrix"></param>
    public void AddMatrix(GeoMatrixF a_Matrix)
    {
      PopulationMatrixEx pmx = new PopulationMatrixEx(a_Matrix);
      this.m_PopulationMatrices.Add(pmx);
    }

    /// <summary>
    /// Returns the intersection with each list item. Null or pointless results are dropped, so the
    /// output can be shorter than the input and indexes may not line up.
    /// </summary>
    private List<Geometry> Intersect(List<Geometry> a_GeometryList, Geometry a_IntersectingGeometry)
    {
      List<Geometry> geometryIntersections = new List<Geometry>(a_GeometryList.Count);

      foreach(Geometry gm01 in a_GeometryList)
      {
        Geometry gm02 = gm01.Intersection(a_IntersectingGeometry);
        if ((gm02 != null) && (gm02.GetNumPoints() > 0))
        {
          geometryIntersections.Add(gm02);
        }
      }

      return geometryIntersections;
    }

    /// <summary>
    /// Same as Intersect but with union: empty results are dropped, so positions do not match the
    /// input.
    /// </summary>
    private List<Geometry> Combine(List<Geometry> a_GeometryList, Geometry a_AnotherGeometry)
    {
      List<Geometry> geometryCombine = new List<Geometry>(a_GeometryList.Count);

      foreach (Geometry gm01 in a_GeometryList)
      {
        Geometry gm02 = gm01.Union(a_AnotherGeometry);
        if ((gm02 != null) && (gm02.GetNumPoints() > 0))
        {
          geometryCombine.Add(gm02);
        }
      }

      return geometryCombine;
    }

    /// <summary>
    /// Calculates resultant population and represents it with resultant population
    /// polygon.
    /// </summary>
    public bool Calculate()
    {
      // Geometry shapes take precedence; when any shape is not skipped, the matrix branch never
      // runs and matrices only filter which population cells count inside each shape.
      if (this.IsValidPolygon)
      {
        Geometry gmx = null;
        Geometry gm = null;

        // Operations are folded left to right in list order, so moving a shape changes the result.
        // For example, A, then B as Union, then C as Overlap gives (A ∪ B) ∩ C, while putting C
        // second gives (A ∩ C) ∪ B.
        foreach(PopulationGeometryEx pgx in this.m_PopulationGeometries)
        {
          gm = pgx.Geometry;

          if ((gm == null) || (gm.IsEmpty())) continue;
          if (pgx.GeometryOperation == GeometryOperationEnum.Skip) continue;

          // Every shape shares the study's own matrix list rather than a copy, so later edits to
          // the matrices affect these geometries too.
          pgx.PopulationGeometry.PopulationMatrices = this.m_PopulationMatrices;
          pgx.PopulationGeometry.PopulationDataSourceName = "Total";
          pgx.PopulationGeometry.Calculate();

          // The first usable shape seeds the result, and its own operation is ignored unless it is
          // Skip.
          if (gmx == null)
          {
            gmx = gm;
          }
          else
          {
            if (pgx.GeometryOperation == GeometryOperationEnum.Union) gmx = gmx.Union(gm);
            else if (pgx.GeometryOperation == GeometryOperationEnum.Overlap) gmx = gmx.Intersection(gm);
          }
        }

        // If every non-skipped shape is null or empty, gmx stays null and is passed on as such.
        this.m_ResultantPopulationGeometry = new PopulationGeometry(gmx, 
          "Resultant", PopulationRaceEnum.Total);
        this.m_ResultantPopulationGeometry.PopulationMatrices = this.m_PopulationMatrices;
        this.m_ResultantPopulationGeometry.Calculate();
      }
      else if (this.IsValidMatrix)
      {
        // The counted region is the overlap of the extents of all comparing matrices. Matrices
        // whose operator is None (not compared) or whose grid is null do not narrow it.
        LatLonBoundingBox llbb = LatLonBoundingBox.Empty;
        GeoMatrixF grid = null;

        foreach (PopulationMatrixEx pmx in this.m_PopulationMatrices)
        {
          if (pmx.ComparisonOperator == ComparisonOperatorEnum.None) continue;
          grid = pmx.Matrix;
          if(null == grid) continue;

          if(llbb.IsEmpty) llbb = grid.CoordinateSystem.Extent;
          else llbb = grid.CoordinateSystem.Extent.OverlappedExtent(llbb);
        }

        // Returns false when no matrix gives an extent. The previous resultant is then left
        // unchanged.
        if (llbb.IsEmpty) return false;

        PopulationAreaIterator iter = new PopulationAreaIterator(llbb,
          PopulationEngine.Instance.DefaultPopulationDatabase);
        PopulationRaceEnum para = PopulationRaceEnum.Total;
        double pop = 0;

        foreach(PopulationRecordEx prx in iter)
        {
          PopulationRecord pr = prx.PopulationRecord;
          double lat = prx.Lat;
          double lon = prx.Lon;
          LatLon latLonPoint = new LatLon(lat, lon);

          if (PopulationMatrixContingHelper.IsCountableMatrixPoint(latLonPoint, this.m_PopulationMatrices))
          {
            pop += pr.GetPopulation(para);
          }
        }
        
        this.m_ResultantPopulationGeometry = new PopulationGeometry(null, "Resultant", para);
        // The area is that of the bounding box, not of the cells that passed the criteria. For
        // example, a box 10 km wide and 20 km high reports 200 sq km however few cells count.
        this.m_ResultantPopulationGeometry.AreaSqKm = llbb.WidthInKm.Value*llbb.HeightInKm.Value;
        this.m_ResultantPopulationGeometry.Population = pop;
      }

      // Also returns true when neither shapes nor matrices are valid. In that case the previous
      // resultant is kept.
      return true;
    } // public bool Calculate()

    /// <summary>
    /// Only the shapes are cleared; matrices and the last resultant remain.
    /// </summary>
    public void ClearAll()
    {
      this.m_PopulationGeometries.Clear();
    }

    /// <summary>
    /// Deletes geometry with passed index from the collection of population geometries.
    /// </summary>
    /// <param name="a_GeometryIndex"></param>
    public void DeleteGeometry(int a_GeometryIndex)
    {
      if (a_GeometryIndex < 0) return;
      if (a_GeometryIndex >= this.m_PopulationGeometries.Count) return;
      this.m_PopulationGeometries.RemoveAt(a_GeometryIndex);
    }

    /// <summary>
    /// Sifts element up.
    /// </summary>
    /// <param name="a_GeometryIndex">Geometry index to shift up.</param>
    public void MoveGeometryUp(int a_GeometryIndex)
    {
      // Index 0 is already at the top, so nothing happens.
      if (a_GeometryIndex <= 0) return;
      if (a_GeometryIndex >= this.m_PopulationGeometries.Count) return;
      PopulationGeometryEx tmp = this.m_PopulationGeometries[a_GeometryIndex];
      this.m_PopulationGeometries[a_GeometryIndex] = this.m_PopulationGeometries[a_GeometryIndex - 1];
      this.m_PopulationGeometries[a_GeometryIndex - 1] = tmp;
    }

    /// <summary>
    /// Sifts element down.
    /// </summary>
    /// <param name="a_GeometryIndex">Geometry index to shift down.</param>
    public void MoveGeometryDown(int a_GeometryIndex)
    {
      if (a_GeometryIndex < 0) return;
      // The last item cannot move down, and an empty list is also a no-op.
      if (a_GeometryIndex >= this.m_PopulationGeometries.Count-1) return;
      PopulationGeometryEx tmp = this.m_PopulationGeometries[a_GeometryIndex];
      this.m_PopulationGeometries[a_GeometryIndex] = this.m_PopulationGeometries[a_GeometryIndex + 1];
      this.m_PopulationGeometries[a_GeometryIndex + 1] = tmp;
    }

    /// <summary>
    /// Deletes matrix with passed index from the collection of population matrices.
    /// </summary>
    /// <param name="a_MatrixIndex">Matrix index to delete.</param>
    public void DeleteMatrix(int a_MatrixIndex)
    {
      if (a_MatrixIndex < 0) return;
      if (a_MatrixIndex >= this.m_PopulationMatrices.Count) return;
      this.m_PopulationMatrices.RemoveAt(a_MatrixIndex);
    }

    public void DeleteAllMatrices()
    {
      this.m_PopulationMatrices.Clear();
    }

  } // public class PopulationGeometryStudy
} // namespace LibPropagation
