/*
 * Holds one study's propagation results, with each radio mapped to its SingleRadioPropagation in a
 * dictionary. The dictionary is kept in step with a caller-supplied radio list by trimming stale
 * entries and creating default entries for new radios. Per-radio side data, such as the "Select"
 * check flag, lives in a HeteroDataStorage keyed by radio. A Combiner merges the enabled radios'
 * matrices cell by cell into a composite grid. Other methods read the same dictionary to build map
 * labels, contours and point readouts. Serialization writes and reads the dictionary, radio list,
 * side data and combiner explicitly.
 */
namespace LibPropagation
{
  using System;
  using System.Runtime.Serialization;
  using System.Collections.Generic;
  using System.Data;
  using System.Diagnostics;

  using LibInterfaces;
  using LibCore;
  using LibControls.Maps;
  using LibCore.Data;
  using LibCore.Geo;
  using LibCore.Geometry;
  using LibCore.Units;
  using LibPointCollections.CoordinateSystems;
  using LibPointCollections.Geo;
  using LibRadioEngineering;
  using LibRadioEngineering.Interfaces;
  using LibRasterEngine;

  /// <summary>
  /// Two radio collections coexist: the dictionary is the working set of propagation entries, while
  /// m_RadioList is the caller's list that synchronization compares against, and the two can differ
  /// until SynchronizeRadioObjects runs.
  /// </summary>
  [Serializable]
  public class PropagationStudyBase : ICompositeMatrix, ISerializable
  {
    /// <summary>
    /// Field name under which each radio's check state is stored in the hetero data storage;
    /// SetCheckState writes it and GetCheckState reads it back.
    /// </summary>
    public const string c_Column_Select = "Select";

    /// <summary>
    /// Not serialized, so after deserialization it stays null until the setter runs; meanwhile
    /// PropagationStudyDefaults returns null and PropagationStudyType returns None.
    /// </summary>
    [NonSerialized]
    private MacroPropagationStudy m_MyMacroPropagationStudy = null; // This is a pointer to the parent.
    /// <summary>
    /// May be null; RadioList then rebuilds a list from the dictionary instead.
    /// </summary>
    protected List<IRadio> m_RadioList = null;
    /// <summary>
    /// Created on first access by the HeteroDataCollection getter, or replaced as a whole by
    /// SetRadioObjects.
    /// </summary>
    private HeteroDataStorage m_HeteroDataCollection = null;
    /// <summary>
    /// Preset to the default combiner by the parameterless constructor; CalculateCompositeMatrix
    /// returns false if it is null or has no combine method.
    /// </summary>
    private Combiner m_MatrixCombiner = null;

    public MacroPropagationStudy MyMacroPropagationStudy
    {
      get
      {
        return this.m_MyMacroPropagationStudy;
      }
      set
      {
        this.m_MyMacroPropagationStudy = value;
      }
    }

    /// <summary>
    /// Null when no parent study is attached; IntroduceNewRadio passes this value straight into
    /// SingleRadioPropagation.CreateDefault.
    /// </summary>
    public PropagationStudyDefaults PropagationStudyDefaults
    {
      get
      {
        if (this.m_MyMacroPropagationStudy == null)
        {
          return null;
        }
        return this.m_MyMacroPropagationStudy.PropagationStudyDefaults;
      }
    }

    public PropagationStudyTypeEnum PropagationStudyType
    {
      get
      {
        if (this.m_MyMacroPropagationStudy == null)
        {
          return PropagationStudyTypeEnum.None;
        }
        return this.m_MyMacroPropagationStudy.PropagationStudyType;
      }
    }

    /// <summary>
    /// The stored list wins when present; otherwise a new list is built from the dictionary values
    /// on every call, so adding to or removing from that returned list does not change the study.
    /// </summary>
    public List<IRadio> RadioList
    {
      get
      {
        if (this.m_RadioList != null)
        {
          return this.m_RadioList;
        }
        if (this.m_RadioPropagationCollection != null && this.m_RadioPropagationCollection.Values != null)
        {
          List<IRadio> l_RadioList = new List<IRadio>();
          SingleRadioPropagation l_SingleRadioPropagation = null;
          foreach (object l_Object in this.m_RadioPropagationCollection.Values)
          {
            l_SingleRadioPropagation = l_Object as SingleRadioPropagation;
            if (l_SingleRadioPropagation != null)
            {
              l_RadioList.Add(l_SingleRadioPropagation.Radio);
            }
          }
          return l_RadioList;
        }
        return null;
      }
    }

    /// <summary>
    /// Counts dictionary entries, which can differ from the stored radio list's count when the two
    /// have not been synchronized.
    /// </summary>
    public int Count
    {
      get
      {
        if (this.m_RadioPropagationCollection != null)
        {
          return this.m_RadioPropagationCollection.Count;
        }
        return 0;
      }
    }

    public HeteroDataStorage HeteroDataCollection
    {
      get
      {
        if (this.m_HeteroDataCollection == null)
        {
          this.m_HeteroDataCollection = new HeteroDataStorage();
        }
        return this.m_HeteroDataCollection;
      }
    }

    /// <summary>
    /// Keys are radios and values are expected to be SingleRadioPropagation; both are typed as
    /// object, so readers cast with "as" and most skip values that fail the cast.
    /// </summary>
    protected Dictionary<object, object> m_RadioPropagationCollection = new Dictionary<object, object>();

    public Dictionary<object, object> RadioPropagationCollection
    {
      get
      {
        return this.m_RadioPropagationCollection;
      }
    }

    public Combiner MatrixCombiner
    {
      get
      {
        return this.m_MatrixCombiner;
      }
      set
      {
        this.m_MatrixCombiner = value;
      }
    }

    /// <summary>
    /// The parent-taking constructor chains here too, so both normal construction paths preset the
    /// combiner; the deserializing constructor does not, and takes the combiner from the stream
    /// instead.
    /// </summary>
    public PropagationStudyBase()
    {
      this.SetupDefaultMatrixCombiner();
    }

    public PropagationStudyBase(MacroPropagationStudy a_MacroPropagationStudy) : this()
    {
      this.m_MyMacroPropagationStudy = a_MacroPropagationStudy;
    }

    public virtual void PostInitializeDefaultPropagationObjects()
    {
    }

    /// <summary>
    /// Only destroys the propagation objects; their entries stay in the dictionary.
    /// </summary>
    public virtual void Destroy()
    {
      if (this.m_RadioPropagationCollection != null)
      {
        var collection = this.m_RadioPropagationCollection.Values;
        if (collection != null)
        {
          foreach (object l_Object in collection)
          {
            if (l_Object != null && l_Object is SingleRadioPropagation)
            {
              ((SingleRadioPropagation)l_Object).Destroy();
            }
          }
        }
      }
    }

    #region Radio methods

    private void SetupDefaultMatrixCombiner()
    {
      this.m_MatrixCombiner = DefaultPropagationObjectsManager.Instance.GetDefaultMatrixCombiner(false);
    }

    /// <summary>
    /// Stores both arguments by reference; with a_Synchronize the dictionary is then trimmed and
    /// extended to match the new list, otherwise it stays as it was until a later synchronize call.
    /// </summary>
    public void SetRadioObjects(List<IRadio> a_RadioList, HeteroDataStorage a_HeteroDataCollection, bool a_Synchronize)
    {
      this.m_RadioList = a_RadioList;
      this.m_HeteroDataCollection = a_HeteroDataCollection;
      if (a_Synchronize)
      {
        this.SynchronizeRadioObjects(this.m_RadioList);
      }
    }

    public virtual void CalculateStudy()
    {
    }

    public bool Contains(IRadio a_Radio)
    {
      return this.m_RadioPropagationCollection.ContainsKey(a_Radio);
    }

    /// <summary>
    /// Keyed by the object's own radio, so setting a second propagation for the same radio
    /// overwrites the first.
    /// </summary>
    public void Set(SingleRadioPropagation a_SingleRadioPropagation)
    {
      this.m_RadioPropagationCollection[a_SingleRadioPropagation.Radio] = a_SingleRadioPropagation;
    }

    public SingleRadioPropagation Get(IRadio a_Radio)
    {
      if (this.m_RadioPropagationCollection.ContainsKey(a_Radio))
      {
        return this.m_RadioPropagationCollection[a_Radio] as SingleRadioPropagation;
      }
      return null;
    }

    /// <summary>
    /// Unions the maximum bounding boxes of all propagation entries: the first box seeds the result
    /// and each later one expands it. With no entries the result is LatLonBoundingBox.Empty.
    /// </summary>
    public virtual LatLonBoundingBox GetStudyBoundigBox()
    {
      LatLonBoundingBox lResultLatLonBoundingBox = LatLonBoundingBox.Empty;
      bool IsFirstLatLonBoundingBox = true;
      SingleRadioPropagation lSingleRadioPropagation = null;
      LatLonBoundingBox lLatLonBoundingBox = LatLonBoundingBox.Empty;
      foreach (KeyValuePair<object, object> lKeyValuePair in this.m_RadioPropagationCollection)
      {
        lSingleRadioPropagation = lKeyValuePair.Value as SingleRadioPropagation;
        if (lSingleRadioPropagation != null)
        {
          lLatLonBoundingBox = lSingleRadioPropagation.GetMaxBoundingBox();
          if (IsFirstLatLonBoundingBox)
          {
            lResultLatLonBoundingBox = lLatLonBoundingBox;
            IsFirstLatLonBoundingBox = false;
          }
          else
          {
            lResultLatLonBoundingBox.Expand(lLatLonBoundingBox);
          }
        }
      }
      return lResultLatLonBoundingBox;
    }

    /// <summary>
    /// Only empties the dictionary; the stored radio list and hetero data remain, and Destroy is
    /// not called on the removed entries.
    /// </summary>
    public void ClearStudy()
    {
      this.m_RadioPropagationCollection.Clear();
    }

    public virtual void SetupDefaultSingleRadioPropagations()
    {
    }

    /// <summary>
    /// The base study gives every radio the ReferenceSelf role; derived studies can override this
    /// per radio.
    /// </summary>
    public virtual RadioRoleEnum GetRadioRole(IRadio a_Radio)
    {
      return RadioRoleEnum.ReferenceSelf;
    }

    public void SetCheckState(IRadio a_Radio, bool a_CheckStateFlag)
    {
      if (a_Radio == null)
      {
        return;
      }
      this.HeteroDataCollection.SetData(a_Radio, c_Column_Select, a_CheckStateFlag);
    }

    /// <summary>
    /// Any failure while reading is caught and reported as unchecked, including a null or non-bool
    /// stored value, which makes the cast throw.
    /// </summary>
    public bool GetCheckState(IRadio a_Radio)
    {
      if (a_Radio == null)
      {
        return false;
      }
      try
      {
        HeteroDataStorage lHeteroDataCollection = this.HeteroDataCollection;
        if (lHeteroDataCollection != null)
        {
          return (bool)this.HeteroDataCollection.GetData(a_Radio, c_Column_Select);
        }
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// Storage errors are swallowed silently; the storage itself is never null here because the
    /// getter creates it on demand.
    /// </summary>
    public void SetHeteroData(IRadio a_Radio, string a_FieldName, object a_Data)
    {
      if (a_Radio == null)
      {
        return;
      }
      try
      {
        HeteroDataStorage lHeteroDataCollection = this.HeteroDataCollection;
        if (lHeteroDataCollection != null)
        {
          this.HeteroDataCollection.SetData(a_Radio, a_FieldName, a_Data);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Unlike SetHeteroData, exceptions from the storage reach the caller.
    /// </summary>
    public object GetHeteroData(IRadio a_Radio, string a_FieldName)
    {
      if (a_Radio == null)
      {
        return null;
      }
      return this.HeteroDataCollection.GetData(a_Radio, a_FieldName);
    }

    /// <summary>
    /// Builds a default propagation from the parent's defaults and study type (null and None when
    /// no parent is set) and stores it, replacing any existing entry for the same radio.
    /// </summary>
    public virtual SingleRadioPropagation IntroduceNewRadio(IRadio a_Radio)
    {
      SingleRadioPropagation lSingleRadioPropagation = SingleRadioPropagation.CreateDefault(a_Radio, this.PropagationStudyDefaults, this.PropagationStudyType);
      this.Set(lSingleRadioPropagation);
      return lSingleRadioPropagation;
    }

    /// <summary>
    /// The radio is stored before the parent check, so without a parent the entry is still added
    /// but null is returned, and neither the vacated-spectrum flag nor the check state is set.
    /// </summary>
    public virtual SingleRadioPropagation IntroduceNewRadio(IRadio a_Radio, bool a_CheckStateFlag)
    {
      SingleRadioPropagation lSingleRadioPropagation = this.IntroduceNewRadio(a_Radio);
      if (this.m_MyMacroPropagationStudy == null)
      {
        return null;
      }
      lSingleRadioPropagation.Is800VacatedSpectrum = this.m_MyMacroPropagationStudy.Is800VacatedSpectrumStudy;
      this.SetCheckState(a_Radio, a_CheckStateFlag);
      return lSingleRadioPropagation;
    }

    public void SynchronizeRadioObjects()
    {
      this.SynchronizeRadioObjects(this.m_RadioList);
    }

    /// <summary>
    /// Works in two passes. First it collects radios in the dictionary that are absent from the new
    /// list, then it removes them and adds default entries for listed radios not yet present.
    /// Example: dictionary {A, B} with new list [B, C] removes A, keeps B's existing entry and
    /// creates C. A null or empty list clears everything. The stored m_RadioList is not changed by
    /// this overload.
    /// </summary>
    public virtual void SynchronizeRadioObjects(List<IRadio> a_NewRadioList)
    {
      if (a_NewRadioList == null || a_NewRadioList.Count == 0)
      {
        this.ClearStudy();
        return;
      }

      IRadio lRadio = null;
      SingleRadioPropagation lSingleRadioPropagation = null;
      List<IRadio> lDeleteRadios = new List<IRadio>();
      // Removal is deferred to a second step because a Dictionary cannot be modified while it is
      // being enumerated; entries with a non-propagation value or a null radio are left alone.
      foreach (KeyValuePair<object, object> lKeyValuePair in this.m_RadioPropagationCollection)
      {
        lSingleRadioPropagation = lKeyValuePair.Value as SingleRadioPropagation;
        if (lSingleRadioPropagation == null)
        {
          continue;
        }
        lRadio = lSingleRadioPropagation.Radio;
        if (lRadio == null)
        {
          continue;
        }
        if (!a_NewRadioList.Contains(lRadio))
        {
          lDeleteRadios.Add(lRadio);
        }
      }

      {
        if (lDeleteRadios.Count > 0)
        {
          for (int li = lDeleteRadios.Count - 1; li >= 0; li--)
          {
            this.m_RadioPropagationCollection.Remove(lDeleteRadios[li]);
          }
        }

        foreach (IRadio lNewRadio in a_NewRadioList)
        {
          if (!this.Contains(lNewRadio))
          {
            this.IntroduceNewRadio(lNewRadio);
          }
        }
      }
    }

    /// <summary>
    /// Removes radios missing from a_RadioList and also every radio in a_SelectedRadioList, then
    /// creates a fresh default entry for each selected radio, so selected radios lose their
    /// previous settings. Unselected radios that remain keep their entries, and selected radios not
    /// yet present are simply added.
    /// </summary>
    public virtual void SynchronizeAndIntroduceNewSelectedRadios(List<IRadio> a_RadioList, List<IRadio> a_SelectedRadioList)
    {
      if (a_RadioList == null || a_RadioList.Count == 0)
      {
        this.ClearStudy();
        return;
      }

      IRadio lRadio = null;
      SingleRadioPropagation lSingleRadioPropagation = null;
      List<IRadio> lDeleteRadios = new List<IRadio>();
      foreach (KeyValuePair<object, object> lKeyValuePair in this.m_RadioPropagationCollection)
      {
        lSingleRadioPropagation = lKeyValuePair.Value as SingleRadioPropagation;
        if (lSingleRadioPropagation == null)
        {
          continue;
        }
        lRadio = lSingleRadioPropagation.Radio;
        if (lRadio == null)
        {
          continue;
        }
        if (!a_RadioList.Contains(lRadio) || a_SelectedRadioList.Contains(lRadio))
        {
          lDeleteRadios.Add(lRadio);
        }
      }

      {
        if (lDeleteRadios.Count > 0)
        {
          for (int li = lDeleteRadios.Count - 1; li >= 0; li--)
          {
            this.m_RadioPropagationCollection.Remove(lDeleteRadios[li]);
          }
        }

        foreach (IRadio lNewSelectedRadio in a_SelectedRadioList)
        {
          this.IntroduceNewRadio(lNewSelectedRadio);
        }
      }
    }

    /// <summary>
    /// Each radio goes through the check-state overload, so an existing entry for that radio is
    /// replaced and its check flag is set to a_CheckNewRadios.
    /// </summary>
    public void AppendRadioList(List<IRadio> a_RadioList, bool a_CheckNewRadios)
    {
      if (a_RadioList == null || a_RadioList.Count == 0)
      {
        return;
      }

      foreach (IRadio lNewRadio in a_RadioList)
      {
        this.IntroduceNewRadio(lNewRadio, a_CheckNewRadios);
      }
    }

    /// <summary>
    /// Existing entries for these radios are replaced with fresh defaults, and their check flags
    /// are left untouched.
    /// </summary>
    public void AppendRadioList(List<IRadio> a_RadioList)
    {
      if (a_RadioList == null || a_RadioList.Count == 0)
      {
        return;
      }

      foreach (IRadio lNewRadio in a_RadioList)
      {
        this.IntroduceNewRadio(lNewRadio);
      }
    }

    /// <summary>
    /// Order follows dictionary enumeration; a key that is not an IRadio becomes a null item.
    /// </summary>
    public List<IRadio> GetRadioList()
    {
      List<IRadio> lRadioList = new List<IRadio>();
      foreach (object lRadioObject in this.m_RadioPropagationCollection.Keys)
      {
        lRadioList.Add(lRadioObject as IRadio);
      }
      return lRadioList;
    }

    /// <summary>
    /// With a_CheckedOnly, only entries whose radio's Select flag reads true are kept, and
    /// unreadable flags count as unchecked.
    /// </summary>
    public List<SingleRadioPropagation> GetSingleRadioPropagationList(bool a_CheckedOnly)
    {
      SingleRadioPropagation l_SingleRadioPropagation = null;
      List<SingleRadioPropagation> lList = new List<SingleRadioPropagation>(this.m_RadioPropagationCollection.Count);
      foreach (object l_Object in this.m_RadioPropagationCollection.Values)
      {
        l_SingleRadioPropagation = l_Object as SingleRadioPropagation;
        if (l_SingleRadioPropagation != null && l_SingleRadioPropagation.Radio != null)
        {
          if (!a_CheckedOnly || this.GetCheckState(l_SingleRadioPropagation.Radio))
          {
            lList.Add(l_SingleRadioPropagation);
          }
        }
      }
      return lList;
    }

    #endregion Radio methods

    #region Methods for ICompositeMatrix

    /// <summary>
    /// Fills the GeoMatrixF passed in the task parameter "CompositeMatrix". It first gathers one
    /// matrix from each enabled radio whose bounds overlap the target, then writes, for every
    /// target cell, the combiner's value at that cell's lat/lon. It returns true when done and
    /// false on cancel or missing inputs, boxed as object.
    /// </summary>
    public virtual object CalculateCompositeMatrix(TaskItem a_Task)
    {
      GeoMatrixF lCompositeMatrix = a_Task.Parameters.GetData("CompositeMatrix") as GeoMatrixF;
      if (lCompositeMatrix == null)
      {
        Log.Exception("Expected a valid Composite matrix");
        return false;
      }
      
      if (a_Task != null && a_Task.Cancelled)
      {
        a_Task.AcknowledgeCancel();
        return false;
      }

      BoundingBox lCompositeMatrixBB = lCompositeMatrix.CoordinateSystem.AsBoundingBox;

      if (this.m_MatrixCombiner == null || this.m_MatrixCombiner.CombineMatrixValuesMethod == null)
      {
        Log.Error("Missing Matrix Combiner or invalid Combiner Method");
        return false;
      }
      // The delegate is read once here and reused for every cell below.
      Combiner.CombineMatrixValuesMethodType combineMatrixValuesMethod = this.m_MatrixCombiner.CombineMatrixValuesMethod;

      List<PropagationMatrix> l_MatrixList = new List<PropagationMatrix>();
      PropagationMatrix l_PropagationMatrix = null;
      GeoMatrixF l_Matrix = null;
      SingleRadioPropagation l_SingleRadioPropagation = null;
      int runningMatrixIndex = 0;
      foreach (KeyValuePair<object, object> lKeyValuePair in this.m_RadioPropagationCollection)
      {
        l_SingleRadioPropagation = lKeyValuePair.Value as SingleRadioPropagation;
        l_PropagationMatrix = null;

        if (!l_SingleRadioPropagation.Enabled)
        {
          continue;
        }

        if (l_SingleRadioPropagation.PropagationMatricesCollection != null)
        {
          // In talk-out mode each radio's first matrix is used; otherwise only a matrix stored
          // under the key "Talk Back Matrix" counts, and radios without one are skipped.
          if (this.m_MatrixCombiner.IsTalkOut)
          {
            l_PropagationMatrix = l_SingleRadioPropagation.PropagationMatricesCollection.GetFirtsObject();
          }
          else
          {
            if (l_SingleRadioPropagation.PropagationMatricesCollection.ContainsKey("Talk Back Matrix"))
            {
              l_PropagationMatrix = l_SingleRadioPropagation.PropagationMatricesCollection.Get("Talk Back Matrix");
            }
          }
        }

        // l_PropagationMatrix is reset for each radio, so a radio with no matching matrix is
        // skipped.
        if (l_PropagationMatrix == null || !l_PropagationMatrix.Enabled)
        {
          continue;
        }

        l_Matrix = l_PropagationMatrix.Matrix;
        // Matrices that do not overlap the composite's bounding box are dropped. Each kept matrix
        // gets a running index 0, 1, 2… in dictionary order, which matches its position in
        // l_MatrixList.
        if (l_Matrix != null && lCompositeMatrixBB.IntersectsWith(l_Matrix.CoordinateSystem.AsBoundingBox))
        {
          l_PropagationMatrix.RadioMLSIndex = runningMatrixIndex;
          runningMatrixIndex++;
          l_MatrixList.Add(l_PropagationMatrix);
        }
      }

      // Every cell is overwritten by the loop below, but after a cancel the cells not yet reached
      // keep this NaN fill.
      lCompositeMatrix.FillNaN();
      float[,] CompositeMatrix = lCompositeMatrix.Matrix;
      if (CompositeMatrix == null)
      {
        Log.Exception("Expected valid Composite matrix");
        return false;
      }

      int l_SizeX = lCompositeMatrix.CoordinateSystem.NumXPoints;
      int l_SizeY = lCompositeMatrix.CoordinateSystem.NumYPoints;
      // Progress is reported about l_Reports times, with half the matrix count clamped to the
      // range 3 to 7. Example: 10 matrices give 5 reports, so on a 200x100 grid l_ProgressTotal is
      // 20000 / 5 = 4000, and ProgressValue is set at counter values 0, 4000, 8000 and so on.
      int l_Reports = (l_MatrixList.Count / 2);
      if (l_Reports < 3)
      {
        l_Reports = 3;
      }
      if (l_Reports > 7)
      {
        l_Reports = 7;
      }
      int l_ProgressTotal = (l_SizeX * l_SizeY / l_Reports);
      // Kept at least 1 so the modulo below cannot divide by zero on grids with fewer cells than
      // reports.
      if (l_ProgressTotal < 1)
      {
        l_ProgressTotal = 1;
      }

      if (a_Task != null)
      {
        a_Task.InitializeTask();
        a_Task.InitializeTaskProgress(0, (double)(l_SizeX * l_SizeY), 3.0);
      }

      LatLon l_LatLon = LatLon.Empty;
      float l_Value;
      int l_Counter = 0;

      Stopwatch l_Sw = new Stopwatch();
      l_Sw.Start();

      // Rows k follow the Y axis and columns j the X axis, so cells are written as [y, x];
      // latitude is computed once per row and longitude once per cell.
      for (int k = 0; k < l_SizeY; k++)
      {
        l_LatLon.Lat = lCompositeMatrix.CoordinateSystem.GetYCoordinate(k);
        for (int j = 0; j < l_SizeX; j++)
        {
          if (a_Task != null)
          {
            if (a_Task.Cancelled)
            {
              a_Task.AcknowledgeCancel();
              return false;
            }

            // Progress is counted only when a task is present, so the counter stays at 0 without
            // one.
            if (l_Counter % l_ProgressTotal == 0)
            {
              a_Task.ProgressValue = l_Counter;
            }
            l_Counter++;
          }

          l_LatLon.Lon = lCompositeMatrix.CoordinateSystem.GetXCoordinate(j);

          if (combineMatrixValuesMethod != null)
          {
            l_Value = combineMatrixValuesMethod(l_LatLon, l_MatrixList);
          }
          else
          {
            l_Value = this.m_MatrixCombiner.Combine(l_LatLon, l_MatrixList);
          }
          CompositeMatrix[k, j] = l_Value;
        }
      }

      l_Sw.Stop();
      // Timing goes to the debug log only and does not affect the result.
      Log.Debug(">>> CalculateCompositeMatrix " + l_SizeY.ToString() + "x" + l_SizeX.ToString() + " took " + l_Sw.ElapsedMilliseconds.ToString() + " ms");

      if (a_Task != null) a_Task.Completed();
      return true;
    }

    /// <summary>
    /// For each radio with an enabled first matrix, samples that matrix at the point and stores the
    /// formatted field strength under the key "keyFS" plus a bullet and the radio name. Radios with
    /// no matrix collection or a disabled first matrix add nothing.
    /// </summary>
    public virtual void GetDataAtPosition(LatLon a_LatLon, Collection l_DataCollection)
    {
      SingleRadioPropagation lSingleRadioPropagation = null;
      string lBrokenString = null;
      PropagationMatrix lPropagationMatrix = null;
      GeoMatrixF l_Matrix = null;
      PointD lPointD = (PointD)a_LatLon;
      foreach (KeyValuePair<object, object> lKeyValuePair in this.m_RadioPropagationCollection)
      {
        lSingleRadioPropagation = lKeyValuePair.Value as SingleRadioPropagation;
        lBrokenString = " • " + lSingleRadioPropagation.Radio.Name;
        if (lSingleRadioPropagation.PropagationMatricesCollection == null)
        {
          continue;
        }
        lPropagationMatrix = lSingleRadioPropagation.PropagationMatricesCollection.GetFirtsObject();
        if (lPropagationMatrix == null || !lPropagationMatrix.Enabled)
        {
          continue;
        }
        l_Matrix = lPropagationMatrix.Matrix;
        if (l_Matrix != null)
        {
          dBµ lValue = (dBµ)(double)l_Matrix.GetValue(lPointD);
          // -999 is turned into NaN so that the check below blanks it along with infinite values.
          if (lValue.Value == -999d)
          {
            lValue = (dBµ)double.NaN;
          }
          string lFormattedValue = lValue.ToString("#.##");
          
          if (lFormattedValue.Contains("Inf") || lFormattedValue.Contains("NaN"))
          {
            lFormattedValue = string.Empty;
          }
          l_DataCollection.SetObject(lFormattedValue, "keyFS" + lBrokenString, lBrokenString, "Field strength of " + lBrokenString + " at current point", null);
        }
      }
    }

    #endregion Methods for ICompositeMatrix

    #region Pubic Methods for Extract Extentions
    
    /// <summary>
    /// Labels are made for each enabled entry that has a radio, using the call sign or, when that
    /// is empty, the name; duplicate texts are kept.
    /// </summary>
    public List<MapLabel> ExtractRadioLabels(bool a_SelectedRadios)
    {
      List<MapLabel> lMapLabelList = new List<MapLabel>(this.m_RadioPropagationCollection.Count);
      SingleRadioPropagation lSingleRadioPropagation = null;
      IRadio lRadio = null;
      string lString = null;
      MapLabel lLabel = null;
      foreach (KeyValuePair<object, object> lKeyValuePair in this.m_RadioPropagationCollection)
      {
        lSingleRadioPropagation = lKeyValuePair.Value as SingleRadioPropagation;
        if (lSingleRadioPropagation == null || !lSingleRadioPropagation.Enabled)
        {
          continue;
        }

        lRadio = lSingleRadioPropagation.Radio;
        if (lRadio == null)
        {
          continue;
        }
        if (!string.IsNullOrEmpty(lRadio.CallSign))
        {
          lString = lRadio.CallSign;
        }
        else
        {
          lString = lRadio.Name;
        }
        lLabel = new MapLabel(lString, lRadio.LocationLatLon, true, null);
        lMapLabelList.Add(lLabel);
      }
      return lMapLabelList;
    }

    public SingleRadioPropagation GetSingleRadioPropagation(IRadio a_Radio)
    {
      if (this.m_RadioPropagationCollection == null)
      {
        return null;
      }

      object l_Object = null;
      // TryGetValue does one lookup, unlike Get, which checks ContainsKey and then indexes.
      if (this.m_RadioPropagationCollection.TryGetValue(a_Radio, out l_Object))
      {
        return l_Object as SingleRadioPropagation;
      }

      return null;
    }

    /// <summary>
    /// Skips disabled propagations and disabled or missing contour collections. With
    /// a_SelectedContours only enabled contours are returned, otherwise every non-null contour of
    /// the remaining collections.
    /// </summary>
    public List<IDrawableCanvas> ExtractRadioContours(bool a_SelectedContours)
    {
      List<IDrawableCanvas> lRadiusContoursList = new List<IDrawableCanvas>(this.m_RadioPropagationCollection.Count);
      SingleRadioPropagation lSingleRadioPropagation = null;
      foreach (KeyValuePair<object, object> lKeyValuePair in this.m_RadioPropagationCollection)
      {
        lSingleRadioPropagation = lKeyValuePair.Value as SingleRadioPropagation;
        if (lSingleRadioPropagation == null)
        {
          continue;
        }
        if (!lSingleRadioPropagation.Enabled)
        {
          continue;
        }
        if (lSingleRadioPropagation.PropagationContoursCollection == null)
        {
          continue;
        }
        if (!lSingleRadioPropagation.PropagationContoursCollection.Enabled)
        {
          continue;
        }


        foreach(ContourBase lContourBase in lSingleRadioPropagation.PropagationContoursCollection.CollectionList)
        {
          if(lContourBase == null)
          {
            continue;
          }

          if (a_SelectedContours)
          {
            if (lContourBase.Enabled)
            {
              lRadiusContoursList.Add(lContourBase);
            }
          }
          else
          {
            lRadiusContoursList.Add(lContourBase);
          }
        }
      }
      return lRadiusContoursList;
    }

    /// <summary>
    /// Extracts the radio label.
    /// </summary>
    /// <param name="a_SingleRadioPropagation">A_ single radio propagation.</param>
    public MapLabel ExtractRadioLabel(SingleRadioPropagation a_SingleRadioPropagation)
    {
      if (a_SingleRadioPropagation == null)
      {
        return null;
      }
      IRadio lRadio = a_SingleRadioPropagation.Radio;
      if (lRadio == null)
      {
        return null;
      }

      // Falls back from the call sign to the name and then to "×", so any non-null radio yields a
      // label with text.
      string l_TextToDisplay = lRadio.CallSign;
      if (string.IsNullOrEmpty(l_TextToDisplay))
      {
        l_TextToDisplay = lRadio.Name;
        if (string.IsNullOrEmpty(l_TextToDisplay))
        {
          l_TextToDisplay = "×";
        }
      }
      MapLabel lLabel = new MapLabel(l_TextToDisplay, lRadio.LocationLatLon, true, null);
      return lLabel;
    }

    /// <summary>
    /// Labels are de-duplicated by text: the first propagation giving a call sign or name wins, and
    /// later ones with the same text are dropped. A null input list returns null.
    /// </summary>
    public List<MapLabel> ExtractRadioLabels(List<SingleRadioPropagation> a_SingleRadioPropagationList)
    {
      if (a_SingleRadioPropagationList == null)
      {
        return null;
      }
      List<string> lStringList = new List<string>(256);
      MapLabel lMapLabel = null;
      List<MapLabel> lMapLabelList = new List<MapLabel>(a_SingleRadioPropagationList.Count);
      foreach (SingleRadioPropagation lSingleRadioPropagation in a_SingleRadioPropagationList)
      {
        lMapLabel = this.ExtractRadioLabel(lSingleRadioPropagation);
        if (lMapLabel != null && !lStringList.Contains(lMapLabel.Text))
        {
          lMapLabelList.Add(lMapLabel);
          lStringList.Add(lMapLabel.Text);
        }
      }
      return lMapLabelList;
    }

    /// <summary>
    /// Radios without an entry are skipped, so the result can be shorter than the input; order
    /// follows the input list.
    /// </summary>
    public List<SingleRadioPropagation> ConvertToSingleRadioPropagationList(List<IRadio> a_RadioList)
    {
      if (a_RadioList == null)
      {
        return null;
      }
      SingleRadioPropagation lSingleRadioPropagation = null;
      List<SingleRadioPropagation> lSingleRadioPropagationList = new List<SingleRadioPropagation>(a_RadioList.Count);
      if (a_RadioList.Count > 0)
      {
        foreach (IRadio lRadio in a_RadioList)
        {
          lSingleRadioPropagation = this.Get(lRadio);
          if (lSingleRadioPropagation != null)
          {
            lSingleRadioPropagationList.Add(lSingleRadioPropagation);
          }
        }
      }
      return lSingleRadioPropagationList;
    }

    #endregion Pubic Methods for Extract Extentions

    #region ISerializable

    /// <summary>
    /// Reads fields back under the names GetObjectData writes. The parameterless constructor does
    /// not run here, so the combiner is only what was stored and the parent stays null. Exceptions
    /// are logged, not rethrown, so fields read before a failure keep their read values and the
    /// rest keep their initial values.
    /// </summary>
    public PropagationStudyBase(SerializationInfo info, StreamingContext context)
    {
      SerializationData lSerializationData = new SerializationData(info);
      try
      {
        int lClassVersion = lSerializationData.GetInt32("c_ClassVersion");
        this.m_RadioPropagationCollection = lSerializationData.Get("m_RadioPropagationCollection") as Dictionary<object, object>;
        this.m_RadioList = lSerializationData.Get("m_RadioList") as List<IRadio>;
        this.m_HeteroDataCollection = lSerializationData.Get("m_HeteroDataCollection") as HeteroDataStorage;
        this.m_MatrixCombiner = lSerializationData.Get("m_MatrixCombiner") as Combiner;
        
        if (!lSerializationData.IsFieldAvailable("c_ClassVersion"))
        {
          this.ConvertOldStudyToNew();
          return;
        }
      }
      catch (Exception lException)
      {
        Log.Error("Exception thrown during deserialization of PropagationStudyBase", lException);
      }
    }

    /// <summary>
    /// Writes the version number and four fields under the names the deserializing constructor
    /// reads; the parent study is not written.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("c_ClassVersion", PropagationStudyBase.c_ClassVersion);
      info.AddValue("m_RadioPropagationCollection", this.m_RadioPropagationCollection);
      info.AddValue("m_RadioList", this.m_RadioList);
      info.AddValue("m_HeteroDataCollection", this.m_HeteroDataCollection);
      info.AddValue("m_MatrixCombiner", m_MatrixCombiner);
    }

    public const int c_ClassVersion = 1;


    #region Converion of older Study

    /// <summary>
    /// Throws as soon as the stored list holds a non-null radio; the deserializing constructor
    /// catches and logs that exception.
    /// </summary>
    private void ConvertOldStudyToNew()
    {
      foreach (IRadio lRadio in this.m_RadioList)
      {
        if (lRadio != null)
        {
          throw new Exception("Cannot convert old Radio");
        }
      }
    }

    #endregion Converion of older Study

    #endregion ISerializable

    #region Public Methods 

    /// <summary>
    /// Passes every propagation entry to RemoveRadios with the Checked state, so only entries whose
    /// check flag reads true are removed.
    /// </summary>
    public void RemoveCheckedRadios()
    {
      SingleRadioPropagation lSingleRadioPropagation = null;
      // Entries are first copied into a separate list so that RemoveRadios can delete from the
      // dictionary without modifying it while it is being enumerated.
      List<SingleRadioPropagation> lRadioList = new List<SingleRadioPropagation>();
      foreach (KeyValuePair<object, object> lKeyValuePair in this.m_RadioPropagationCollection)
      {
        lSingleRadioPropagation = lKeyValuePair.Value as SingleRadioPropagation;
        if (lSingleRadioPropagation != null)
        {
          lRadioList.Add(lSingleRadioPropagation);
        }
      }
      this.RemoveRadios(lRadioList, GridListStateEnum.Checked);
    }

    /// <summary>
    /// Removes an entry when its radio is checked, or regardless of the flag when the state is
    /// Selected. The radio is also taken out of the stored radio list, so a later
    /// SynchronizeRadioObjects call does not re-create it.
    /// </summary>
    public void RemoveRadios(List<SingleRadioPropagation> l_SingleRadioList, GridListStateEnum l_GridListStateEnum)
    {
      if (l_SingleRadioList == null)
      {
        return;
      }
      SingleRadioPropagation nSingleRadioPropagation = null;
      for (int li = 0; li < l_SingleRadioList.Count; li++)
      {
        nSingleRadioPropagation = l_SingleRadioList[li];

        if (this.m_RadioPropagationCollection.ContainsKey(nSingleRadioPropagation.Radio))
        {
          if (this.GetCheckState(nSingleRadioPropagation.Radio) || l_GridListStateEnum == GridListStateEnum.Selected)
          { // Removing all checked-radios
            this.m_RadioPropagationCollection.Remove(nSingleRadioPropagation.Radio);
            if (this.m_RadioList != null)
            {
              int li2 = this.m_RadioList.IndexOf(nSingleRadioPropagation.Radio);
              if (li2 >= 0)
              {
                this.m_RadioList.RemoveAt(li2);
              }
            }
          }
        }
      }
    }
    #endregion Public Methods 

  }
}
