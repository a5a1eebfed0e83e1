/*
 * Named value sets used by the propagation types for area shape, test outcomes, grid combining,
 * comparison, contour kind, geometry operation, list state, matrix scanning, descriptor kind,
 * study kind and terrain profile kind.
 */
using System;

namespace LibPropagation
{
    public enum AreaTypeEnum
    {
        Rectangular = 1,
        Circular = 2,
    }

    public enum BEAStatusEnum
    {
        Unknown = 0,
        Passed = 1,
        Failed = 2,
        Error = 3,
    }

    public enum CombinerTypeEnum
    {
        None = 0,
        Max = 1,
        Min = 2,
        Average = 3,
        Sigma = 4,
        AboveRest = 5,
        AboveAverage = 6,
        DiffMaxMin = 7,
        MLS = 8,
        UserCode = 9,
    }

    public enum ComparisonOperatorEnum
    {
        None = 0,
        Equal = 1,
        Greater = 2,
        GreaterOrEqual = 3,
        LessOrEqual = 4,
        Less = 5,
    }

    public enum ContourTypeEnum
    {
        Service = 1,
        Interfering = 2,
    }

    /// <summary>
    /// Error is 255 rather than the next small number, and it is declared before Passed and Failed.
    /// </summary>
    public enum FootprintTestEnum
    {
        Unknown = 0,
        Error = 255,
        Passed = 1,
        Failed = 2,
    }

    /// <summary>
    /// The values are powers of two but the enum has no Flags attribute, so a combined value prints
    /// as a plain number.
    /// </summary>
    public enum GeometryOperationEnum
    {
        None = 0,
        Skip = 1,
        Union = 2,
        Overlap = 4,
    }

    public enum GridListStateEnum
    {
        Checked = 0,
        Selected = 1,
        Both = 2,
    }

    public enum MatrixScanMethodEnum
    {
        EveryPoint = 1,
        Radial = 2,
    }

    /// <summary>
    /// Flags allows combining values; for example, FS | FS_IxCaused is 5.
    /// </summary>
    [Flags]
    public enum PropagationDescriptorTypeEnum
    {
        None = 0,
        FS = 1,
        FS_IxReceived = 2,
        FS_IxCaused = 4,
    }

    /// <summary>
    /// The values are powers of two but the enum has no Flags attribute, unlike
    /// PropagationDescriptorTypeEnum.
    /// </summary>
    public enum PropagationStudyTypeEnum
    {
        None = 0,
        FieldStrength = 1,
        Interference = 2,
        PathProfile = 4,
    }

    public enum TerrainProfileTypeEnum
    {
        None = 0,
        HAAT = 1,
        Full = 2,
    }
}
