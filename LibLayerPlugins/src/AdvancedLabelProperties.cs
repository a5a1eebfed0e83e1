namespace LibLayerPlugins
{
    /// <summary>
    /// Label settings a layer keeps for its labels (RadioLayer's callsign labels).
    /// </summary>
    public class AdvancedLabelProperties
    {
    }
}
