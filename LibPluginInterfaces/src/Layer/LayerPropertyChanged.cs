/*
 * Kinds of layer change, including sublayer add, move and removal; None is the zero default.
 */
namespace LibPluginInterfaces.Layer
{
    public enum LayerPropertyChanged
    {
        None,
        NeedsRedraw,
        Name,
        Visible,
        Cursor,
        Icon,
        SublayerAdded,
        SublayerMoved,
        SublayerRemoved
    }
}
