/*
 * Contract for a layer that exposes a settable ICompositeObject.
 */
using LibInterfaces;

namespace LibPluginInterfaces.Layer
{
    public interface ICompositeLayer
    {
        ICompositeObject CompositeObject { get; set; }
    }
}
