/*
 * Shared string keys for terrain matrix, terrain profile, HAAT polar list and chart group
 * parameters, so writers and readers use identical names.
 */
namespace LibPropagation
{
    public static class PropagationParameterNames
    {
        public const string c_TerrainMatrix = "TerrainMatrix";
        public const string c_TerrainProfile = "TerrainProfile";
        public const string c_HAATPolarList = "HAATPolarList";
        public const string c_PropagationChartsGroupProperty = "PropagationChartsGroup";
    }
}
