/*
 * Implements a map layer that is also an ordered, name-indexed list of child layers, all painted
 * in list order onto one Graphics. A parent keeps its own clone of the coordinate system and hands
 * it to each sublayer when the sublayer is added or when the parent's system is replaced. In
 * OnCoordinateSystemChanged it copies extent and step changes down into the sublayers. Sublayers
 * report changes through the LayerChanged event; the parent re-keys renamed children, reassigns
 * the background flag, marks itself for redraw and re-raises the event with the original sender,
 * so changes travel up the tree. While the parent writes into its children it clears the canvas
 * bit of m_EventsToProcess, so child notifications raised meanwhile are queued per sender in
 * m_SupressedEvents instead of being acted on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

using LibCore;
using LibCore.Data;
using LibGraphics;
using LibGraphics.Drawing;
using LibPluginInterfaces.Layer;
using LibControls.Maps;
using LibPointCollections.CoordinateSystems;

namespace LibLayerPlugins {
    /// <summary>
    /// Both a drawable and a container: m_Sublayers holds the children in draw order and
    /// m_SublayerNames indexes the same objects by Name, so every mutator has to keep the two in
    /// step. Index 0 is painted first, so it lies underneath the others and is the one normally
    /// flagged IsBackground.
    /// </summary>
    [LibControls.Maps.MapLayerDisplayable(false)]
    [Serializable]
    public class Layer : LibGraphics.Drawing.DrawableObject, LibPluginInterfaces.Layer.ILayerPlugin, LibPluginInterfaces.IPlugin {
        /// <summary>
        /// Bit flags tested with a mask. The canvas bit gates LayerChanged handling in
        /// OnLayerChanged, and the coordinate-system bit gates OnCoordinateSystemChanged. All is 3,
        /// which sets those two bits and not the colour-scale bit.
        /// </summary>
        [Flags]
        protected enum EventsToProcessEnum {
            None = 0,
            ProcessCavasChangedEvent = 1,
            ProcessCoordinateSystemChangedEvent = 2,
            ProcessColorScaleChangedEvent = 4,
            All = 3
        }
        /// <summary>
        /// None of these fields is serialized. Under formatter-based deserialization, field
        /// initializers do not run, so these fields come back as null, zero or false rather than
        /// their initial values.
        /// </summary>
        [NonSerialized]
        protected EventsToProcessEnum m_EventsToProcess = EventsToProcessEnum.All;
        /// <summary>
        /// Maps each event sender to an ArrayList of the event args queued while that kind of event
        /// was switched off; GetSendersEvents creates the entries and ProcessSuppressedEvents
        /// empties the table.
        /// </summary>
        [NonSerialized]
        protected Hashtable m_SupressedEvents = new Hashtable();
        [NonSerialized]
        protected Size m_Size_pix = Size.Empty;

        /// <summary>
        /// Holds this layer's own clone, not the object passed to the setter, and has this layer's
        /// handlers registered on it through EventHelper.
        /// </summary>
        [NonSerialized]
        protected CoordinateSystem m_CoordinateSystem;
        /// <summary>
        /// Set to the outgoing object on each non-null assignment of CoordinateSystem and again on
        /// each change notification; the class never clears it.
        /// </summary>
        [NonSerialized]
        protected CoordinateSystem m_PreviousCoordinateSystem;
        /// <summary>
        /// Insertion order matters: it is the draw order in Draw and the scan order used to choose
        /// the background sublayer.
        /// </summary>
        [NonSerialized]
        protected ArrayList m_Sublayers = new ArrayList();
        /// <summary>
        /// Name-to-layer lookup over the same objects as m_Sublayers; the Name case of
        /// OnLayerChanged keeps its keys in line with each sublayer's Name.
        /// </summary>
        [NonSerialized]
        protected HybridDictionary m_SublayerNames = new HybridDictionary();
        [NonSerialized]
        protected bool m_SuppressRedraw;
        /// <summary>
        /// Static, so one value serves every Layer instance; the setter still raises a redraw only
        /// on the instance it is called on.
        /// </summary>
        [NonSerialized]
        protected volatile static bool m_DisplayLabels = true;
        /// <summary>
        /// Set by every Redraw overload, ForceRedraw and the CoordinateSystem setter; cleared at
        /// the start of Draw, before any sublayer paints.
        /// </summary>
        [NonSerialized]
        protected volatile bool m_Redraw;
        [NonSerialized]
        protected volatile bool m_IsActive;
        [NonSerialized]
        protected volatile bool m_IsBackground;
        [NonSerialized]
        protected System.Drawing.Icon m_LayerIcon;
        [NonSerialized]
        protected LibControls.Maps.MapControl2D m_MapControl2D;

        #region Constructors

        public Layer() : base("Layer") { }

        /// <summary>
        /// Shallow copy of the source layer.
        /// </summary>
        public Layer(Layer a_SourceLayer) : base(a_SourceLayer.Name) {
            // Name goes through the overriding setter, so this raises LayerChanged, though the new
            // object has no subscribers yet.
            Name += "(Cloned)";
            m_Size_pix = a_SourceLayer.m_Size_pix;
            // These fields are assigned directly rather than through the properties, so the copy
            // shares the source's coordinate-system object, sublayer list and name table, and no
            // event handlers are registered.
            m_CoordinateSystem = a_SourceLayer.m_CoordinateSystem;
            m_Sublayers = a_SourceLayer.m_Sublayers;
            m_SublayerNames = a_SourceLayer.m_SublayerNames;
            m_Redraw = a_SourceLayer.m_Redraw;
            m_IsActive = a_SourceLayer.m_IsActive;
            m_IsBackground = a_SourceLayer.m_IsBackground;
            m_LayerIcon = a_SourceLayer.m_LayerIcon;
        }

        public Layer(string a_Name) : base(a_Name) { }

        public Layer(string a_Name, Size a_Size_pix) : base(a_Name) {
            m_Size_pix = a_Size_pix;
        }

        /// <summary>
        /// Writes the base fields directly so that building the layer raises no LayerChanged event
        /// and no redraw.
        /// </summary>
        public Layer(string a_Name, byte a_Alpha, bool a_Visible) : this(a_Name) {
            m_Name = a_Name;
            m_Alpha = a_Alpha;
            m_Visible = a_Visible;
        }

        #endregion Constructors

        #region IDisposable Members

        public virtual void Dispose() {
        }

        #endregion There are no unmanaged objects to Dispose() of.

        #region LayerData fetching methods

        /// <summary>
        /// Looks up a private static method named internalGetAllLayerDataSources on the type named
        /// by a_FullLayerType and calls it. Type.GetType needs an assembly-qualified name unless
        /// the type is in the calling assembly or mscorlib; an unresolved name returns null.
        /// </summary>
        public static DataRepository GetAllLayerDataSources(string a_FullLayerType) {
            Type layerType = Type.GetType(a_FullLayerType);
            if (layerType == null) {
                return null;
            }
            MethodInfo methodInfo = layerType.GetMethod("internalGetAllLayerDataSources", BindingFlags.Static | BindingFlags.NonPublic);
            // Called with a null target and no arguments because the method is static and
            // parameterless; a result that is not a DataRepository becomes null through the as
            // cast.
            DataRepository dataSources = methodInfo.Invoke(null, null) as DataRepository;
            return dataSources;
        }

        /// <summary>
        /// The base overloads accept any input and report success; a derived layer overrides
        /// whichever overload its data needs.
        /// </summary>
        public virtual bool Initialize(DataSource a_DataSource) {
            return true;
        }

        public virtual bool Initialize(params object[] a_InitParams) {
            return true;
        }

        public virtual bool Initialize() {
            return true;
        }

        public virtual void SetupLayerData(Dictionary<string, object> a_Parameters) {
        }

        #endregion LayerData fetching methods

        #region Properties

        [System.ComponentModel.Browsable(false)]
        public virtual bool DisplayLabels {
            get { return m_DisplayLabels; }
            set {
                // The change check keeps repeated assignments of the same value from raising
                // redraw events.
                if (m_DisplayLabels != value) {
                    m_DisplayLabels = value;
                    Redraw();
                }
            }
        }

        #endregion Properties

        #region DrawableObject Overrides

        /// <summary>
        /// The base layer has no data to hit-test, so each call returns a new, empty holder.
        /// </summary>
        public virtual CollectionDataHolder GetDataAtPosition(MouseEventArgs a_EventArgs) {
            return new CollectionDataHolder();
        }

        [System.ComponentModel.Browsable(false)]
        public Size Size {
            get { return m_Size_pix; }
            set {
                m_Size_pix = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual CoordinateSystem CoordinateSystem {
            get { return m_CoordinateSystem; }
            set {
                // If the value is exactly the same as the current value, bail out.
                if (value == m_CoordinateSystem) return;

                // If we already have a CoordinateSystem, unregister events from the old CS
                LibCore.Helpers.EventHelper.UnregisterEventHandlers(m_CoordinateSystem, this);

                // It's really not okay for this to be null, but we'll support it
                if (value == null) {
                    // Handlers are already detached from the old object, so a null value leaves
                    // the layer with no coordinate system and leaves m_PreviousCoordinateSystem
                    // unchanged.
                    m_CoordinateSystem = null;
                    return;
                }
                 // Store the previous CoordinateSystem for use in quicker redraws
                 m_PreviousCoordinateSystem = m_CoordinateSystem;
                 
                 m_Redraw = true;		// Indicate that this Layer needs to be redrawn whenever the event is handled
                 // Clone this object
                 m_CoordinateSystem = value.Clone() as CoordinateSystem;

                 // Register all event handlers.
                 LibCore.Helpers.EventHelper.RegisterEventHandlers(m_CoordinateSystem, this);

                // While each sublayer receives the new system through its own setter, its
                // LayerChanged notifications are queued by OnLayerChanged instead of setting off
                // redraws and background reassignment one sublayer at a time; the bit is set again
                // afterwards.
                m_EventsToProcess &= ~EventsToProcessEnum.ProcessCavasChangedEvent;	// Stop processing events that would cause
                if (m_Sublayers != null && m_Sublayers.Count > 0) {
                    foreach (Layer layer in m_Sublayers) {
                        layer.CoordinateSystem = m_CoordinateSystem;
                    }
                }
                m_EventsToProcess |= EventsToProcessEnum.ProcessCavasChangedEvent;	// Restart processing events that would cause..
            }
        }

        [System.ComponentModel.Browsable(false)]
        public LibPointCollections.CoordinateSystems.CoordinateSystem PreviousCoordinateSystem {
            get { return m_PreviousCoordinateSystem; }
            set { m_PreviousCoordinateSystem = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public object MapControl2D {
            get { return m_MapControl2D; }
            // The as cast stores null for any object that is not a MapControl2D.
            set { m_MapControl2D = value as LibControls.Maps.MapControl2D; }
        }

        public override byte Alpha {
            get { return m_Alpha; }
            set {
                // Compares against the stored value first, so only a real change reaches
                // base.Alpha and raises a redraw.
                if (m_Alpha != value) {
                    base.Alpha = value;
                    Redraw();
                }
            }
        }

        public override string Name {
            set {
                // The args are built before base.Name changes, so they carry the old name. The
                // parent needs that old name to find the sublayer in m_SublayerNames. The event is
                // raised even when the new name equals the old one.
                LayerChangedEventArgs eventArgs = new LayerChangedEventArgs(LayerPropertyChanged.Name, m_Name, value);
                base.Name = value;
                FireLayerChangedEvent(eventArgs);
            }
        }

        public override bool Visible {
            set {
                // Raises the event with the Visible kind, so a parent handling it reruns its
                // background selection before redrawing.
                if (m_Visible != value) {
                    LayerChangedEventArgs eventArgs = new LayerChangedEventArgs(LayerPropertyChanged.Visible, m_Visible, value);
                    base.Visible = value;
                    Redraw(eventArgs);
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool NeedsRedraw {
            // True from any redraw request until the next call to Draw.
            get { return m_Redraw; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsActive {
            // Read-only; apart from the copy constructor, nothing in this class writes m_IsActive.
            get { return m_IsActive; }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual bool IsBackground {
            // Written by the parent in OnLayerChanged, Add, MoveUp and MoveDown.
            get { return m_IsBackground; }
            set { m_IsBackground = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual object[] CursorTools {
            // Returns a new empty array on each call; the base layer has no cursor tools.
            get { return new object[0]; }
        }

        [System.ComponentModel.Category("Layer"), System.ComponentModel.Browsable(false), System.ComponentModel.Description("Layer Icon used in the Layer Manager.")]
        public virtual System.Drawing.Icon LayerIcon {
            get { return m_LayerIcon; }
            set { m_LayerIcon = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool SuppressRedraw {
            get { return m_SuppressRedraw; }
            // While true, Draw only clears the surface to white. Switching it off calls
            // ForceRedraw at once so the real content is painted again; switching it on raises
            // nothing.
            set {
                m_SuppressRedraw = value;
                if (!m_SuppressRedraw) {
                    ForceRedraw();
                }
            }
        }
        #endregion DrawableObject Overrides
        #region Event Stuff
        public event EventHandler LayerChanged;
        protected void FireLayerChangedEvent(LayerChangedEventArgs a_EventArgs) {
            FireLayerChangedEvent(this, a_EventArgs);
        }

        /// <summary>
        /// Routes a Visible event through this layer's own OnLayerChanged, so the background
        /// sublayer is chosen again and LayerChanged is raised. If canvas events are switched off,
        /// the args are only queued, though m_Redraw is still set.
        /// </summary>
        public void ForceRedraw() {
            m_Redraw = true;
            OnLayerChanged(this, new LayerChangedEventArgs(LayerPropertyChanged.Visible));
        }

        /// <summary>
        /// The sender may be a sublayer rather than this, so listeners further up see which layer
        /// changed.
        /// </summary>
        protected void FireLayerChangedEvent(Layer a_EventSender, LayerChangedEventArgs a_EventArgs) {
            if (LayerChanged != null) {
                LayerChanged(a_EventSender, a_EventArgs);
            }
        }
        protected void OnLayerChanged(object a_Sender, EventArgs a_EventArgs) {
            // Handles LayerChanged args, including those raised by sublayers; args of any other
            // type are ignored.
            LayerChangedEventArgs eventArgs = a_EventArgs as LayerChangedEventArgs;
            if (eventArgs == null) {
                return;
            }
            // With the canvas bit cleared, the args are only stored under their sender and nothing
            // is redrawn or forwarded.
            if ((m_EventsToProcess & EventsToProcessEnum.ProcessCavasChangedEvent) != EventsToProcessEnum.ProcessCavasChangedEvent) {
                ArrayList senderEvents = GetSendersEvents(a_Sender);
                senderEvents.Add(a_EventArgs as LayerChangedEventArgs);
                return;
            }
            // Other values, including SublayerAdded, SublayerMoved and SublayerRemoved, fall through
            // without action.
            switch (eventArgs.PropertyChanged) {
                // The first visible sublayer in list order becomes the background and every other
                // one is cleared. Example: for [A hidden, B visible, C visible], B is set and A
                // and C are cleared.
                case LayerPropertyChanged.Visible:
                    bool first = false;
                    if (m_Sublayers != null && m_Sublayers.Count > 0) {
                        foreach (Layer layer in m_Sublayers) {
                            if (!first && layer.Visible) {
                                layer.IsBackground = true;
                                first = true;
                            } else {
                                layer.IsBackground = false;
                            }
                        }
                    }
                    Redraw(a_Sender as Layer, a_EventArgs as LayerChangedEventArgs);
                    break;
                // Marks this layer for redraw and passes the event upward with the original sender
                // kept.
                case LayerPropertyChanged.NeedsRedraw:
                    Redraw(a_Sender as Layer, a_EventArgs as LayerChangedEventArgs);
                    break;
                // Forwarded unchanged, without setting m_Redraw.
                case LayerPropertyChanged.Cursor:
                    FireLayerChangedEvent(a_Sender as Layer, a_EventArgs as LayerChangedEventArgs);
                    break;
                case LayerPropertyChanged.Name:		// Registered Layers with Name Index keys must change the key when their own Name is changed
                    string oldName = (string)eventArgs.OldValue;
                    string newName = (string)eventArgs.NewValue;
                    // The sender is found by its old name, so a sublayer whose name was never
                    // registered makes this throw.
                    Layer sublayer = (Layer)m_SublayerNames[oldName];
                    if (sublayer == null) {
                        ArgumentException ex = new ArgumentException("Layer name" + oldName + " not registered");
                        Log.Error("Throwing ArgumentException in OnLayerChanged().", ex);
                        throw ex;
                    }
                    m_SublayerNames.Remove(oldName);
                    // HybridDictionary.Add throws ArgumentException if another sublayer already
                    // uses newName; if the names are equal, the removal frees the key first.
                    m_SublayerNames.Add(newName, sublayer);
                    break;
            }
        }

        /// <summary>
        /// Receives change notifications from the coordinate system and copies the changed values
        /// into every sublayer before redrawing this layer.
        /// </summary>
        protected void OnCoordinateSystemChanged(object a_Sender, EventArgs a_EventArgs) {
            LibPointCollections.CoordinateSystems.CoordinateSystemChangedEventArgs eventArgs = a_EventArgs as LibPointCollections.CoordinateSystems.CoordinateSystemChangedEventArgs;
            if (eventArgs == null) {
                return;
            }
            // Store the previous CoordinateSystem
            this.PreviousCoordinateSystem = this.CoordinateSystem;
            // When the coordinate-system bit is cleared, the args are queued under their sender
            // and neither the sublayers nor the redraw flag are touched.
            if ((m_EventsToProcess & EventsToProcessEnum.ProcessCoordinateSystemChangedEvent) !=
                EventsToProcessEnum.ProcessCoordinateSystemChangedEvent) {
                    ArrayList senderEvents = GetSendersEvents(a_Sender);
                    senderEvents.Add(a_EventArgs as CoordinateSystemChangedEventArgs);
                    return;
            }
            // Each handler reads the new values from m_CoordinateSystem; OldValue supplies only
            // the previous ones. Values not listed here still fall through to the Redraw below.
            switch (eventArgs.ValueChanged) {
                case LibPointCollections.CoordinateSystems.CoordinateSystemChangedEnum.AreaExtent:
                    LibPointCollections.CoordinateSystems.CoordinateSystem oldCoordinateSystem = eventArgs.OldValue as LibPointCollections.CoordinateSystems.CoordinateSystem;
                    OnAreaExtentChanged(oldCoordinateSystem.AsBoundingBox);
                    break;
                case LibPointCollections.CoordinateSystems.CoordinateSystemChangedEnum.XStep:
                    // OldValue is unboxed directly as a double for the step cases.
                    OnXStepChanged((double)eventArgs.OldValue);
                    break;
                case LibPointCollections.CoordinateSystems.CoordinateSystemChangedEnum.YStep:
                    OnYStepChanged((double)eventArgs.OldValue);
                    break;
                case LibPointCollections.CoordinateSystems.CoordinateSystemChangedEnum.AreaExtentAndStep:
                    LibPointCollections.CoordinateSystems.CoordinateSystem oldCS = eventArgs.OldValue as LibPointCollections.CoordinateSystems.CoordinateSystem;
                    if (oldCS != null) {
                        OnAreaExtentAndStepChanged(oldCS.AsBoundingBox, oldCS.XStep, oldCS.YStep);
                    }
                    break;
            }
            // Redraws for every unsuppressed change, including kinds the switch does not handle.
            Redraw();
        }

        /// <summary>
        /// Copies the new extent into every sublayer's coordinate system. It does nothing if there
        /// are no sublayers or no coordinate system.
        /// </summary>
        protected virtual void OnAreaExtentChanged(BoundingBox a_OldAreaExtent) {
            if (m_Sublayers.Count == 0 || m_CoordinateSystem == null) {
                return;
            }
            BoundingBox newAreaExtent = m_CoordinateSystem.AsBoundingBox;
            // Assigning each sublayer's extent can make that sublayer report a change; clearing
            // the canvas bit queues those reports rather than redrawing per sublayer.
            m_EventsToProcess &= ~EventsToProcessEnum.ProcessCavasChangedEvent;	// Stop processing events that would cause
            if (m_Sublayers != null && m_Sublayers.Count > 0) {
                foreach (Layer layer in m_Sublayers) {
                    layer.CoordinateSystem.AsBoundingBox = newAreaExtent;
                }
            }
            m_EventsToProcess |= EventsToProcessEnum.ProcessCavasChangedEvent;	// Restart processing events that would cause..
        }

        /// <summary>
        /// Same pattern as OnAreaExtentChanged, copying only the new X step into each sublayer.
        /// </summary>
        protected virtual void OnXStepChanged(double a_OldXStep) {
            if (m_Sublayers.Count == 0 || m_CoordinateSystem == null) {
                return;
            }
            double newXStep_world = m_CoordinateSystem.XStep;
            m_EventsToProcess &= ~EventsToProcessEnum.ProcessCavasChangedEvent;	// Stop processing events that would cause
            if (m_Sublayers != null && m_Sublayers.Count > 0) {
                foreach (Layer layer in m_Sublayers) {
                    layer.CoordinateSystem.XStep = newXStep_world;
                }
            }
            m_EventsToProcess |= EventsToProcessEnum.ProcessCavasChangedEvent;	// Restart processing events that would cause..
        }

        /// <summary>
        /// Same pattern as OnAreaExtentChanged, copying only the new Y step into each sublayer.
        /// </summary>
        protected virtual void OnYStepChanged(double a_OldYStep) {
            if (m_Sublayers.Count == 0 || m_CoordinateSystem == null) {
                return;
            }
            double newYStep_world = m_CoordinateSystem.YStep;
            m_EventsToProcess &= ~EventsToProcessEnum.ProcessCavasChangedEvent;	// Stop processing events that would cause
            if (m_Sublayers != null && m_Sublayers.Count > 0) {
                foreach (Layer layer in m_Sublayers) {
                    layer.CoordinateSystem.YStep = newYStep_world;
                }
            }
            m_EventsToProcess |= EventsToProcessEnum.ProcessCavasChangedEvent;	// Restart processing events that would cause..
        }

        /// <summary>
        /// Sets both steps on each sublayer through one SetStep call instead of two separate
        /// assignments.
        /// </summary>
        protected virtual void OnStepChanged(double a_OldXStep, double a_OldYStep) {
            if (m_Sublayers.Count == 0 || m_CoordinateSystem == null) {
                return;
            }
            double newXStep_world = m_CoordinateSystem.XStep;
            double newYStep_world = m_CoordinateSystem.YStep;
            m_EventsToProcess &= ~EventsToProcessEnum.ProcessCavasChangedEvent;	// Stop processing events that would cause
            if (m_Sublayers != null && m_Sublayers.Count > 0) {
                foreach (Layer layer in m_Sublayers) {
                    layer.CoordinateSystem.SetStep(newXStep_world, newYStep_world);
                }
            }
            m_EventsToProcess |= EventsToProcessEnum.ProcessCavasChangedEvent;	// Restart processing events that would cause..
        }

        /// <summary>
        /// Copies the new extent and both steps to each sublayer in a single SetAreaExtentAndStep
        /// call. Unlike the single-value handlers, it then empties the suppressed-event table and
        /// logs how long that took.
        /// </summary>
        protected virtual void OnAreaExtentAndStepChanged(BoundingBox a_OldAreaExtent, double a_OldXStep, double a_OldYStep) {
            if (m_Sublayers.Count == 0 || m_CoordinateSystem == null) {
                return;
            }
            BoundingBox newAreaExtent = m_CoordinateSystem.AsBoundingBox;
            double newXStep_world = m_CoordinateSystem.XStep;
            double newYStep_world = m_CoordinateSystem.YStep;

            m_EventsToProcess &= ~EventsToProcessEnum.ProcessCavasChangedEvent;	// Stop processing events that would cause

            if (m_Sublayers != null && m_Sublayers.Count > 0) {
                foreach (Layer layer in m_Sublayers) {
                    // Sublayers with no coordinate system are skipped here instead of being
                    // dereferenced.
                    if (layer.CoordinateSystem != null)
                        layer.CoordinateSystem.SetAreaExtentAndStep(newAreaExtent, newXStep_world, newYStep_world);
                }
            }
            m_EventsToProcess |= EventsToProcessEnum.ProcessCavasChangedEvent;	// Restart processing events that would cause..
            PerfTimer processTimer = new PerfTimer();
            processTimer.Start();
            // Runs after the canvas bit is set again. It discards the queued args for all senders,
            // not just those raised by this update.
            ProcessSuppressedEvents();
            Log.Debug("Processing of Suppressed Events took " + processTimer.Stop() + " ms.");
        }
        #endregion Event Stuff
        #region Accessor Methods
        [System.ComponentModel.Browsable(false)]
        public virtual ColorTable ColorTable {
            // The base layer has no colour table; the getter returns null and the setter ignores
            // its value.
            get { return null; }	// Layer base class has a null ColorTable
            set {
            }
        }
        /// <summary>
        /// Paints sublayers in list order, so index 0 ends up underneath and later sublayers are
        /// drawn over it.
        /// </summary>
        public override void Draw(Graphics a_Graphics) {
            if (m_SuppressRedraw) {
                a_Graphics.Clear(Color.White);
                return;
            }
            // Cleared before painting, so a redraw requested while painting is underway stays
            // pending for the next call.
            m_Redraw = false;
            try {
                if (m_Sublayers.Count == 0) {
                    a_Graphics.Clear(Color.White);
                    return;
                }
                // Sublayers that are not visible are skipped. An exception from one sublayer is
                // logged and the rest are still drawn.
                foreach (Layer layer in m_Sublayers) {
                    if (layer.Visible) {
                        try {
                            // Locks on this layer, so two sublayers of the same parent never draw
                            // at the same time.
                            lock (this) {
                                layer.Draw(a_Graphics);
                            }
                        } catch (System.Exception a_Exception) {
                            Log.Error("Exception thrown while Drawing a Map layer", a_Exception);
                        }
                    }
                }
            } catch (System.InvalidOperationException) {
                // Exceptions thrown inside a sublayer's Draw are caught by the inner handler, so
                // this one sees errors from the loop itself, such as the list being changed during
                // enumeration. The whole pass is then repeated from the start.
                Draw(a_Graphics);
            }
        }

        /// <summary>
        /// Draws the matrix one pixel per grid point from the top-left corner, each value coloured
        /// by the scale (gradient levels blended towards the next level) at the layer's alpha.
        /// NaN takes the scale's NaN colour; values outside the scale stay transparent.
        /// </summary>
        protected void DrawMatrix(Graphics a_Graphics, LibPointCollections.Geo.GeoMatrixF a_Matrix, ColorScale a_ColorScale) {
            // A null matrix or a null scale both lead to the early return.
            float[,] values = (a_Matrix == null || a_ColorScale == null) ? null : a_Matrix.Matrix;
            if (values == null || values.Length == 0) {
                return;
            }
            // The first dimension is rows (Y) and the second is columns (X), so values[y, x] maps
            // to pixel (x, y).
            int numY = values.GetLength(0);
            int numX = values.GetLength(1);
            // The array starts zeroed, so any cell skipped by the continue below stays fully
            // transparent.
            int[] pixels = new int[numX * numY];
            for (int y = 0; y < numY; y++) {
                for (int x = 0; x < numX; x++) {
                    float value = values[y, x];
                    uint argb;
                    if (float.IsNaN(value)) {
                        argb = a_ColorScale.NaNColor;
                    } else {
                        int level = a_ColorScale.FindLevelIndex(value);
                        if (level < 0 || level >= a_ColorScale.NumLevels) {
                            // FindLevelIndex results outside 0..NumLevels-1 mean the value lies
                            // outside the scale.
                            continue;
                        }
                        argb = a_ColorScale.m_ColorLevelColors[level];
                        if (a_ColorScale.m_ColorGradientFlags[level] && a_ColorScale.m_ColorGradientCoefficients != null) {
                            // Each channel moves by its coefficient times the distance above the
                            // level's start value and is clamped to 0..255; alpha is kept.
                            // Example: R = 100, coefficient 2, delta 10 gives R = 120.
                            double delta = value - a_ColorScale.m_ColorLevelValues[level];
                            Color color = Color.FromArgb((int)argb);
                            argb = (uint)Color.FromArgb(color.A,
                                Math.Max(0, Math.Min(255, (int)(color.R + a_ColorScale.m_ColorGradientCoefficients[level, 0] * delta))),
                                Math.Max(0, Math.Min(255, (int)(color.G + a_ColorScale.m_ColorGradientCoefficients[level, 1] * delta))),
                                Math.Max(0, Math.Min(255, (int)(color.B + a_ColorScale.m_ColorGradientCoefficients[level, 2] * delta)))).ToArgb();
                        }
                    }
                    // Scales the colour's own alpha by the layer's alpha. Example: colour alpha
                    // 255 and m_Alpha 128 give 255 * 128 / 255 = 128. The product is at most
                    // 65025, so the uint arithmetic cannot overflow.
                    uint alpha = (argb >> 24) * m_Alpha / 255;
                    pixels[y * numX + x] = (int)((alpha << 24) | (argb & 0x00FFFFFF));
                }
            }
            // In Format32bppArgb, each pixel stored as an int in A R G B bit order has the same
            // memory layout on a little-endian machine, so the ints can be copied unchanged.
            using (Bitmap image = new Bitmap(numX, numY, System.Drawing.Imaging.PixelFormat.Format32bppArgb)) {
                System.Drawing.Imaging.BitmapData data = image.LockBits(new Rectangle(0, 0, numX, numY),
                    System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                for (int y = 0; y < numY; y++) {
                    // Copied one row at a time because each bitmap row starts data.Stride bytes
                    // after the previous one.
                    System.Runtime.InteropServices.Marshal.Copy(pixels, y * numX, data.Scan0 + y * data.Stride, numX);
                }
                image.UnlockBits(data);
                // Drawn at the origin of the current Graphics coordinates, one grid point per unit
                // before the Graphics transform is applied.
                a_Graphics.DrawImage(image, new Rectangle(0, 0, numX, numY));
            }
        }
        #endregion Accessor Methods
        #region List Related

        /// <summary>
        /// Enumerates m_Sublayers directly, so changing the list during enumeration throws
        /// InvalidOperationException.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() {
            return m_Sublayers.GetEnumerator();
        }

        /// <summary>
        /// Marks this layer for redraw and raises LayerChanged with NeedsRedraw. A parent handling
        /// that event redraws in turn, so the request moves up the tree.
        /// </summary>
        public void Redraw() {
            Redraw(this, new LayerChangedEventArgs(LayerPropertyChanged.NeedsRedraw));
        }

        protected void Redraw(LayerChangedEventArgs a_EventArgs) {
            Redraw(this, a_EventArgs);
        }

        protected void Redraw(Layer a_EventSender, LayerChangedEventArgs a_EventArgs) {
            m_Redraw = true;
            FireLayerChangedEvent(a_EventSender, a_EventArgs);
        }

        /// <summary>
        /// Converts the pixel size to world units with the inverse of the Graphics transform.
        /// TransformPoints treats the size as a point, so any translation in the transform is part
        /// of the result.
        /// </summary>
        public SizeF Size_world(Graphics a_Graphics) {
            PointF[] Points = new PointF[1];
            Points[0] = new PointF(m_Size_pix.Width, m_Size_pix.Height);
            a_Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.World, System.Drawing.Drawing2D.CoordinateSpace.Device, Points);
            return new SizeF(Points[0]);
        }
        #endregion List Related
        #region IList Members

        [System.ComponentModel.Browsable(false)]
        public bool IsReadOnly {
            get { return m_Sublayers.IsReadOnly; }
        }

        /// <summary>
        /// Casting to Layer means a non-Layer value throws InvalidCastException.
        /// </summary>
        object System.Collections.IList.this[int a_Index] {
            get {
                return this[a_Index];
            }
            set {
                this[a_Index] = (Layer)value;
            }
        }

        public LibPluginInterfaces.Layer.ILayerPlugin this[int a_Index] {
            get {
                // An empty list returns null for any index. Otherwise an index out of range throws
                // from ArrayList.
                if (m_Sublayers.Count == 0) {
                    return null;
                }
                return (Layer)m_Sublayers[a_Index];
            }
            set {
                // Replaces only the list slot; the name table, event handlers and coordinate
                // system stay as they were.
                m_Sublayers[a_Index] = (Layer)value;
                FireLayerChangedEvent(new LayerChangedEventArgs(LayerPropertyChanged.SublayerAdded, null, value));
            }
        }

        public LibPluginInterfaces.Layer.ILayerPlugin this[string a_Name] {
            get {
                // Returns null for an unknown name.
                return (Layer)m_SublayerNames[a_Name];
            }
            set {
                // Changes only the name table; m_Sublayers is not touched.
                m_SublayerNames[a_Name] = (Layer)value;
                FireLayerChangedEvent(new LayerChangedEventArgs(LayerPropertyChanged.SublayerAdded, null, value));
            }
        }

        void System.Collections.IList.Insert(int a_Index, Object a_Sublayer) {
            Insert(a_Index, (Layer)a_Sublayer);
        }

        /// <summary>
        /// Inserts a sublayer at a position, registers this layer's handlers with it and gives it
        /// this layer's coordinate system. A value that is not a Layer is ignored.
        /// </summary>
        public void Insert(int a_Index, LibPluginInterfaces.Layer.ILayerPlugin a_Sublayer) {
            Layer layer = a_Sublayer as Layer;
            if (layer == null) {
                return;
            }
            m_Sublayers.Insert(a_Index, layer);
            // A sublayer inserted at the bottom is made fully opaque. Its background flag is not
            // set here, unlike in Add.
            if (a_Index == 0) {
                layer.Alpha = 255;
            }
            // Names must be unique, because HybridDictionary.Add throws on a key that is already
            // present.
            m_SublayerNames.Add(layer.Name, layer);
            LibCore.Helpers.EventHelper.RegisterEventHandlers(a_Sublayer, this);
            a_Sublayer.CoordinateSystem = m_CoordinateSystem;
            Redraw(new LayerChangedEventArgs(LayerPropertyChanged.SublayerAdded, null, a_Sublayer));
        }

        void System.Collections.IList.Remove(object a_Sublayer) {
            Remove((Layer)a_Sublayer);
        }

        /// <summary>
        /// Disposes the sublayer when it implements IDisposable, then removes it from the list and
        /// the name table. A layer that is not present leaves both unchanged and still raises a
        /// redraw.
        /// </summary>
        public void Remove(LibPluginInterfaces.Layer.ILayerPlugin a_Sublayer) {
            if (a_Sublayer is IDisposable) {
                ((IDisposable)a_Sublayer).Dispose();
            }
            m_Sublayers.Remove(a_Sublayer);
            m_SublayerNames.Remove((a_Sublayer as Layer).Name);
            Redraw(new LayerChangedEventArgs(LayerPropertyChanged.SublayerRemoved, a_Sublayer, null));
        }

        public void RemoveAt(int a_Index) {
            Layer layer = (Layer)m_Sublayers[a_Index];
            Remove(layer);
        }

        public bool Contains(object a_Sublayer) {
            return Contains((Layer)a_Sublayer);
        }

        public bool Contains(LibPluginInterfaces.Layer.ILayerPlugin a_Sublayer) {
            return m_Sublayers.Contains(a_Sublayer);
        }

        /// <summary>
        /// Disposes every sublayer, empties both collections and raises a single SublayerRemoved
        /// redraw with no old or new value.
        /// </summary>
        public void Clear() {
            foreach(Layer layer in m_Sublayers) {
                layer.Dispose();
            }
            m_Sublayers.Clear();
            m_SublayerNames.Clear();
            Redraw(new LayerChangedEventArgs(LayerPropertyChanged.SublayerRemoved));
        }

        int System.Collections.IList.IndexOf(object a_Sublayer) {
            return IndexOf((Layer)a_Sublayer);
        }

        public int IndexOf(LibPluginInterfaces.Layer.ILayerPlugin a_Sublayer) {
            return m_Sublayers.IndexOf(a_Sublayer);
        }

        /// <summary>
        /// An unknown name looks up null, and IndexOf(null) gives -1.
        /// </summary>
        public int IndexOf(string a_SublayerName) {
            return IndexOf((Layer)m_SublayerNames[a_SublayerName]);
        }

        int System.Collections.IList.Add(object a_Sublayer) {
            return Add((Layer)a_Sublayer);
        }

        /// <summary>
        /// Appends a sublayer, registers it by name and with this layer's handlers, and gives it
        /// this layer's coordinate system.
        /// </summary>
        public int Add(Layer a_Sublayer) {
            int newSublayerIndex = m_Sublayers.Add(a_Sublayer);
            // The first sublayer takes the parent's alpha and becomes the background.
            if (newSublayerIndex == 0) {
                a_Sublayer.Alpha = Alpha;
                a_Sublayer.IsBackground = true;
            }
            m_SublayerNames.Add(a_Sublayer.Name, a_Sublayer);
            LibCore.Helpers.EventHelper.RegisterEventHandlers(a_Sublayer, this);
            a_Sublayer.CoordinateSystem = m_CoordinateSystem;
            Redraw(new LayerChangedEventArgs(LayerPropertyChanged.SublayerAdded, null, a_Sublayer));
            return newSublayerIndex;
        }
        #region ICollection Members

        [System.ComponentModel.Browsable(false)]
        public bool IsFixedSize {
            get { return m_Sublayers.IsFixedSize; }
        }

        /// <summary>
        /// Swaps the sublayer with the one before it, moving it toward index 0, which is painted
        /// first. Example: [A, B, C] with MoveUp(2) becomes [A, C, B]. An unknown name reaches here
        /// as -1, and ArrayList.Reverse then throws ArgumentOutOfRangeException.
        /// </summary>
        public void MoveUp(int a_SublayerIndex) {
            if (a_SublayerIndex == 0) {
                return;
            }
            m_Sublayers.Reverse(a_SublayerIndex - 1, 2);
            // When the swap reaches index 0, the new first sublayer becomes the background whether
            // or not it is visible.
            if (a_SublayerIndex == 1) {
                ((Layer)m_Sublayers[0]).IsBackground = true;
                ((Layer)m_Sublayers[1]).IsBackground = false;
            }
            // This raises SublayerMoved directly without setting m_Redraw, unlike the Redraw
            // overloads.
            FireLayerChangedEvent(new LayerChangedEventArgs(LayerPropertyChanged.SublayerMoved));
        }

        public void MoveUp(string a_SublayerName) {
            MoveUp(IndexOf(a_SublayerName));
        }

        /// <summary>
        /// Swaps the sublayer with the one after it; the last index is left as it is. Example: [A,
        /// B, C] with MoveDown(0) becomes [B, A, C], and B becomes the background.
        /// </summary>
        public void MoveDown(int a_SublayerIndex) {
            if (a_SublayerIndex == m_Sublayers.Count - 1) {
                return;
            }
            m_Sublayers.Reverse(a_SublayerIndex, 2);
            if (a_SublayerIndex == 0) {
                ((Layer)m_Sublayers[0]).IsBackground = true;
                ((Layer)m_Sublayers[1]).IsBackground = false;
            }
            FireLayerChangedEvent(new LayerChangedEventArgs(LayerPropertyChanged.SublayerMoved));
        }

        /// <summary>
        /// An unknown name gives -1, which returns early only for an empty list; otherwise Reverse
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void MoveDown(string a_SublayerName) {
            MoveDown(IndexOf(a_SublayerName));
        }

        [System.ComponentModel.Browsable(false)]
        public int Count {
            get { return m_Sublayers.Count; }
        }

        public void CopyTo(Array a_Array, int a_Index) {
            m_Sublayers.CopyTo(a_Array, a_Index);
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsSynchronized {
            get { return m_Sublayers.IsSynchronized; }
        }

        [System.ComponentModel.Browsable(false)]
        public object SyncRoot {
            get { return m_Sublayers.SyncRoot; }
        }

        #endregion ICollection Members
        #endregion IList Members
        #region Supressed Event Methods

        /// <summary>
        /// Returns the queue for this sender, creating and storing an empty one the first time the
        /// sender appears.
        /// </summary>
        protected ArrayList GetSendersEvents(object a_EventSender) {
            ArrayList senderEvents = null;
            if (m_SupressedEvents.ContainsKey(a_EventSender)) {
                senderEvents = m_SupressedEvents[a_EventSender] as ArrayList;
            } else {
                senderEvents = new ArrayList();
                m_SupressedEvents.Add(a_EventSender, senderEvents);
            }
            return senderEvents;
        }

        /// <summary>
        /// Empties every queue without replaying any of the stored args.
        /// </summary>
        protected void ProcessSuppressedEvents() {
            m_SupressedEvents.Clear();
        }
        #endregion Supressed Event Methods

        #region Clone Methods

        /// <summary>
        /// The base layer offers no copy; a derived layer has to override this, or every call
        /// throws.
        /// </summary>
        public virtual object Clone() {
            throw new NotImplementedException("You must implement this method in the derived class");
        }
        #endregion Clone Methods

        #region Populate Menu Items

        /// <summary>
        /// The base layer has no layer-specific menu items, so it offers no popup menu; derived
        /// layers override both methods to add theirs.
        /// </summary>
        public virtual object GetLayerPopupMenu(object a_ToolbarManagerObject) {
            return null;
        }

        public virtual void PopulateMenuItems(object a_PopupMenuObject) {
        }
        #endregion Populate Menu Items
    }
}
