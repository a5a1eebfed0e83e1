/*
 * Event data for a layer change: pairs a LayerPropertyChanged value that names what changed with
 * the old and new values held by ValueChangedEventArgs. It exposes those values through
 * ILayerChangedEventArgs by returning the base properties.
 */
using LibPluginInterfaces;
using LibPluginInterfaces.Layer;
using LibCore.EventArguments;

namespace LibLayerPlugins
{
    public class LayerChangedEventArgs : LibCore.EventArguments.ValueChangedEventArgs, ILayerChangedEventArgs
    {
        private LayerPropertyChanged m_PropertyChanged;

        public LayerPropertyChanged PropertyChanged
        {
            get { return m_PropertyChanged; }
        }

        /// <summary>
        /// Both old and new values are null with this constructor.
        /// </summary>
        public LayerChangedEventArgs(LayerPropertyChanged a_LayerParameterEnum)
            : this(a_LayerParameterEnum, null, null)
        {
        }

        public LayerChangedEventArgs(LayerPropertyChanged a_LayerParameterEnum, object a_OldValue, object a_NewValue)
            : base(a_OldValue, a_NewValue)
        {
            this.m_PropertyChanged = a_LayerParameterEnum;
        }

        #region ILayerChangedEventArgs Members

        object ILayerChangedEventArgs.OldValue
        {
            get { return base.OldValue; }
        }

        object ILayerChangedEventArgs.NewValue
        {
            get { return base.NewValue; }
        }

        #endregion
    }
}
