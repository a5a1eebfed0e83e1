/*
 * Describes a layer change by property kind plus old and new values.
 */
namespace LibPluginInterfaces.Layer
{
    public interface ILayerChangedEventArgs
    {
        LayerPropertyChanged PropertyChanged { get; }
        object OldValue { get; }
        object NewValue { get; }
    }
}
