/*
 * Contract for a drawable layer that can be cloned and is also a list of sublayers through IList.
 * Sublayers can be reached by index or by name. Implementers expose display state such as
 * visibility, alpha, labels, color table and current and previous coordinate systems. They can
 * move sublayers up or down, redraw on request, build popup menus, take setup parameters, and
 * return data for a mouse position. The interface also declares a LayerChanged event.
 */
using System;
using System.Collections.Generic;
using LibInterfaces;
using LibPointCollections;
using LibPointCollections.CoordinateSystems;
using System.Collections;
using LibCore;
using System.Drawing;
using LibCore.Data;
using System.Windows.Forms;

namespace LibPluginInterfaces.Layer
{
    public interface ILayerPlugin : IDrawable, IList, ICloneable
    {
        #region properties
        string Name { get; set; }
        byte Alpha { get; set; }
        CoordinateSystem CoordinateSystem { get; set; }
        CoordinateSystem PreviousCoordinateSystem { get; set; }
        bool NeedsRedraw { get; }
        bool Visible { get; set; }
        bool IsBackground { get; set; }
        bool IsActive { get; }
        object[] CursorTools { get; }
        Icon LayerIcon { get; set; }
        bool DisplayLabels { get; set; }
        ColorTable ColorTable { get; set; }
        object MapControl2D { get; set; }
        bool SuppressRedraw { get; set; }
        #endregion
        #region indexers
        /// <summary>
        /// Both indexers get and set sublayers as ILayerPlugin, so a layer can hold layers that
        /// hold further layers.
        /// </summary>
        ILayerPlugin this[int a_SublayerIndex] { get; set; }
        ILayerPlugin this[string a_SublayerName] { get; set; }
        #endregion
        #region move
        void MoveUp(int a_SublayerIndex);
        void MoveUp(string a_SublayerName);
        void MoveDown(int a_SublayerIndex);
        void MoveDown(string a_SublayerName);
        #endregion
        #region redraw
        void Redraw();
        void ForceRedraw();
        #endregion
        #region populate menu items
        /// <summary>
        /// Menu and toolbar arguments are typed as object, so this interface references no
        /// particular menu or toolbar type.
        /// </summary>
        object GetLayerPopupMenu(object a_ToolbarManagerObject);
        void PopulateMenuItems(object a_PopupMenuObject);
        #endregion
        #region other public methods
        void SetupLayerData(Dictionary<string, object> a_Parameters);
        CollectionDataHolder GetDataAtPosition(MouseEventArgs a_EventArgs);
        #endregion
        #region events
        event EventHandler LayerChanged;
        #endregion
    }
}
