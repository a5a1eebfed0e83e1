/*
 * Declares the contracts the propagation code works through. IPropagationDescriptor bundles a
 * radio, an area extent, model properties and a terrain descriptor, and area extents and
 * calculators are initialized from such a descriptor. A calculator receives the descriptor and a
 * HeteroData parameter set in PreCalculate. It receives the transmitter, target, bearing and
 * distance for each point in CalculateFieldStrength, and a result object with its matrix
 * descriptor in PostCalculate. IInterferenceSettings turns a receiving propagation matrix and its
 * interferors into a GeoMatrixF, which InterferenceMatrix stores as its result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using LibCore;
using LibCore.Units;
using LibPointCollections.Geo;

namespace LibPropagation
{
    [TypeConverter(typeof(PropertyGridSorter))]
    public interface IContourDescriptor : ICloneable
    {
        string Name { get; set; }

        bool Enabled { get; set; }

        int NumContourRadialsEnum { get; set; }

        Type ContourClassType { get; }

        LibControls.PolyLineDrawingProperties ContourDrawingProperties { get; set; }

        /// <summary>
        /// Spelled CountourLevel; implementers and callers must use that exact name.
        /// </summary>
        dBµ CountourLevel { get; set; }

        bool DrawContourLevel { get; set; }

        Kilometer Limit { get; set; }

        double LocationVariability { get; set; }

        double TimeVariability { get; set; }

        Color OuterColor { get; set; }

        Color InnerColor { get; set; }
    }

    [TypeConverter(typeof(PropertyGridSorter))]
    public interface IInterferenceSettings
    {
        /// <summary>
        /// InterferenceMatrix checks this Name for a fixed marker to choose how ACPR is looked up,
        /// so changing the value changes the point details it shows.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Passed with the receiver modulation to the desired C/I lookup in InterferenceMatrix.
        /// </summary>
        double DAQ { get; set; }

        dBµ ServiceFSConsidered { get; set; }

        dBµ MinFSConsidered { get; set; }

        bool UseMinFSConsideredAsFilter { get; set; }

        ColorTable IxColorTable { get; set; }

        ColorTable FSColorTable { get; set; }

        /// <summary>
        /// InterferenceMatrix stores the returned grid and sets itself as the grid's Parent, so a
        /// null return makes that calculation fail.
        /// </summary>
        GeoMatrixF CalculateInterferenceMatrix(PropagationMatrix a_PropagationMatrixReceivingIx, List<PropagationMatrix> a_PropagationMatricesCausingIx);

        bool IsNativeModulation(string a_Modulation);
    }

    [TypeConverter(typeof(PropertyGridSorter))]
    public interface IPropagationAreaExtent : ICloneable
    {
        string Name { get; set; }

        IPropagationDescriptor PropagationDescriptor { get; set; }

        LibRadioEngineering.Interfaces.IRadio Radio { get; }

        void Initialize(IPropagationDescriptor a_PropagationDescriptor);

        void Recalculate();

        bool IsWithinPropagationExtent(LibCore.Geo.LatLon a_TestPoint);

        LibPointCollections.CoordinateSystems.LatLonBoundingBox GetBoundingBox();

        /// <summary>
        /// Turns a resolution text into a value in seconds.
        /// </summary>
        Second CalculateMatrixResolution(string a_ResolutionString);

        void FillMatrix(GeoMatrixF a_Matrix, float a_FillValue);
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IPropagationCalculator : ICloneable
    {
        void Initialize(IPropagationDescriptor a_PropagationDescriptor);

        bool PreCalculate(IPropagationDescriptor a_PropagationDescriptor, LibCore.Data.HeteroData a_HeteroParameters);

        double CalculateFieldStrength(double a_RadiatedFS, LibCore.Geo.LatLon a_TxPoint, LibCore.Geo.LatLon a_TargetPoint, Degree a_BearingAngleToTargetPoint, Kilometer a_DistanceInKm, LibCore.Data.HeteroData a_HeteroParameters);

        void PostCalculate(object a_ObjectToPostCalculate, PropagationMatrixDescriptor a_PropagationMatrixDescriptor, LibCore.Data.HeteroData a_HeteroParameters);
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IPropagationDescriptor
    {
        LibRadioEngineering.Interfaces.IRadio Radio { get; set; }

        IPropagationAreaExtent AreaExtent { get; set; }

        IPropagationModelProperties PropagationModelProperties { get; set; }

        PropagationTerrainDescriptor PropagationTerrainDescriptor { get; set; }
    }

    /// <summary>
    /// SkipPoint is declared in IPropagationFilter.cs.
    /// </summary>
    public partial interface IPropagationFilter : ICloneable
    {
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IPropagationGeneralSettings
    {
        string Name { get; set; }

        string TerrainDataSourceName { get; set; }

        PropagationMatrixResolution PropagationMatrixResolution { get; set; }

        bool TalkOutMatrix { get; set; }

        bool TalkBackMatrix { get; set; }

        dBµ ContourLevel { get; set; }
    }

    /// <summary>
    /// Model properties support both ICopy and ICloneable, and TerrainProfileType is read-only
    /// through this contract.
    /// </summary>
    [TypeConverter(typeof(PropertyGridSorter))]
    public interface IPropagationModelProperties : LibCore.Interfaces.ICopy, ICloneable
    {
        string Name { get; set; }

        TerrainProfileTypeEnum TerrainProfileType { get; }

        void Initialize(object a_Parameter);
    }
}
