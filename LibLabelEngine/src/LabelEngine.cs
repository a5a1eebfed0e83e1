using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;

using LibCore;
using LibGeotools.Geometries;
using LibGeotools;
using LibPointCollections;
using LibPointCollections.CoordinateSystems;
using LibGeotools.Index.Quadtree;

namespace LibLabelEngine
{
    /// <summary>
    /// Internal static class used for threading the label registration process
    /// on a non-GUI thread so that the main thread isn't bogged down waiting 
    /// for it to finish.
    /// </summary>
    internal class RegisterLabelsThread
    {
        private ILabelRegistrant            m_LabelRegistrant;
        private ArrayList                   m_LabelInfos;

        /// <summary>
        /// Both arguments are checked here so the worker thread never starts with a null registrant
        /// or list.
        /// </summary>
        public RegisterLabelsThread(ILabelRegistrant a_LabelRegistrant, ArrayList a_LabelInfos)
        {
            if (a_LabelRegistrant == null)
            {
                ArgumentNullException e = new ArgumentNullException("a_LabelRegistrant", 
                    "Specified Label Registrant was null.");
                Log.Error("Throwing Argument Null Exception in RegisterLabelsThread Constructor.", e);
                throw e;
            }

            if (a_LabelInfos == null)
            {
                ArgumentNullException e = new ArgumentNullException("a_LabelInfo", 
                    "Specified Label Info was null.");
                Log.Error("Throwing Argument Null Exception in RegisterLabelsThread Constructor().", e);
                throw e;
            }

            m_LabelRegistrant = a_LabelRegistrant;
            m_LabelInfos = a_LabelInfos;


        }   // RegisterLabelsThread()


        /// <summary>
        /// Register all of the labels in the m_LabelInfos ArrayList in a way that Priorities,
        /// spatial locations, and duplicate labels are handled properly.
        /// </summary>
        public void RegisterLabels()
        {
            // An empty list returns before the registrant is set up, so no quadtrees are made for
            // it and no LabelAdded event is raised.
            if (m_LabelInfos.Count == 0)
                return;

            // Start a timer to determine how long the registration takes.
            PerfTimer timer = new PerfTimer();
            timer.Start();

            // Registration goes through the shared engine, so labels land in the same quadtrees
            // that painting reads.
            LabelEngine le = LabelEngine.Instance;

            // Make sure that the specified registrant is present in the list of registrants.
            le.SetupRegistrant(m_LabelRegistrant);

            // Get the labels for the specified Label Registrant.
            Quadtree[] RegistrantLabels = le.GetRegistrantLabels(m_LabelRegistrant);

            foreach (LabelInfo li in m_LabelInfos)
            {
                // Each label is checked for duplicates against those already registered at its
                // priority, including earlier ones from this same list.
                le.RegisterLabel(RegistrantLabels, li);

            }   // foreach LabelInfo

            // LabelAdded is raised once per batch, not once per label, and it runs on this worker
            // thread, not the caller's.
            le.OnLabelAdded(null);

            // The null test cannot be true here, because the constructor rejects a null list.
            Log.Debug("Registering " + (m_LabelInfos == null ? 0 : m_LabelInfos.Count) + " labels took "
                + timer.Stop() + " ms.");

        }   // RegisterLabels()


    }   // RegisterLabelsThread


    /// <summary>
    /// A class that holds information about the current state of the label
    /// layout for drawing purposes.
    /// </summary>
    public class LabelLayout
    {
		#region Protected Members

        /// <summary>
        /// A quadtree containing all of the labels that have already been laidout.
        /// </summary>
        protected Quadtree                 m_LaidoutLabels = new Quadtree();

		#endregion // Protected Members


		#region Public Methods

		#region Constructors/Destructors

        /// <summary>
        /// Internal constructor to create a new LabelLayout Object.
        /// </summary>
        internal LabelLayout()
        {

        }   // LabelLayout()

		#endregion // Constructors/Destructors


		#region Public Functions

        /// <summary>
        /// Clear the data being stored in the LabelLayout class for performing intelligent
        /// label layouts.
        /// </summary>
        public void ClearPreviousLabels()
        {
            // A fresh tree drops every rectangle recorded by CheckOverlap, so the next layout
            // starts with nothing placed.
            m_LaidoutLabels = new Quadtree();

        }   // ClearPreviousLabels()


        /// <summary>
        /// Draw the labels contained in the specified ArrayList using the given Coordinate system
        /// and Graphics object.  The Graphics object is the target drawing environment.
        /// </summary>
        /// <param name="a_Labels">The labels to draw</param>
        /// <param name="a_CoordinateSystem">The coordinate system to use for drawing</param>
        /// <param name="a_Graphics">the Graphics target drawing environment</param>
        internal void LayoutLabels(ArrayList a_Labels, CoordinateSystem a_CoordinateSystem, 
            System.Drawing.Graphics a_Graphics)
        {
            // Create a GeometryFactory to streamline the creation of I/O
            // Geometry objects.
            GeometryFactory geometryFactory = new GeometryFactory();

            // Get the outer envelope for the CoordinateSystem
            Envelope coordinateSystemEnvelope = (Envelope)a_CoordinateSystem;
    
            foreach (LabelInfo li in a_Labels)
            {
                // Translate the latlon coordinates to screen coordinates
                LibGeotools.Geometries.Point geoPoint = li.Geometry.GetCentroid();
                // GetIndex turns the centroid into a pixel position, which then becomes the centre
                // of the text box.
                System.Drawing.Point pt = a_CoordinateSystem.GetIndex(geoPoint);    
    
                // Get the rectangle for the text
                SizeF size = a_Graphics.MeasureString(li.Text, li.Style.Font);
    
                // Convert this to a rectangle centred on the point
                PointF upperLeftPoint = new PointF(
                    (float)pt.X - size.Width/2, (float)pt.Y - size.Height/2);
                // Example: a 40x12 box at pixel (100,50) gives a rectangle from (80,44) to
                // (120,56).
                RectangleF labelRectangle = new RectangleF(upperLeftPoint, size);
    
                // Only continue if the specified label is within the viewable area
                if (labelRectangle.X >= 0 && labelRectangle.Y >= 0 &&
                    labelRectangle.X < a_CoordinateSystem.NumXPoints &&
                    labelRectangle.Y < a_CoordinateSystem.NumYPoints)
                {
                    // Finally, draw the labels!
                    a_Graphics.DrawString(li.Text, li.Style.Font, 
                        li.Style.DrawingBrush, labelRectangle);
                }

            }   // foreach li

        }   // LayoutLabels()

		#endregion // Public Functions

		#endregion // Public Methods


		#region Protected Accessors

        /// <summary>
        /// Check if the given rectangle overlaps any of the labels already laidout.
        /// false is returned if this is the case and no other action is taken.
        /// If no overlap is detected, then true is returned and the rectangle is
        /// inserted into the quadtree.
        /// </summary>
        /// <param name="a_LabelRectangle">The rectangle to check for overlaps</param>
        /// <param name="a_CoordinateSystem">The Coordinate System in use for drawing</param>
        /// <returns>True if the rectangle was laid out without overlap, false otherwise</returns>
        protected bool CheckOverlap(ref RectangleF a_LabelRectangle, CoordinateSystem a_CoordinateSystem)
        {
            // Translate the rectangle back into an Envelope
            Envelope envelope = a_CoordinateSystem.GetCoordinate(a_LabelRectangle);

            // Search for any labels that might be close to this location.
            ArrayList closeLabels = m_LaidoutLabels.Query(envelope);

            // Weed out those that don't actually overlap
            ArrayList overlappingLabels = new ArrayList();                                    
            // Query may return candidates whose bounds are near but do not touch this one, so each
            // is tested again for a true intersection.
            if (closeLabels.Count > 0)
            {
                for (int i = 0; i < closeLabels.Count; i++)
                {
                    // Entries are cast to RectangleF, so the tree must only ever hold rectangles
                    // inserted by this method.
                    if (a_LabelRectangle.IntersectsWith((RectangleF)closeLabels[i]))
                    {
                        overlappingLabels.Add(closeLabels[i]);

                    }   // If Actual Overlap

                }   // For i

                // If we have any overlaps, then give us a chance to adjust for them.
                if (overlappingLabels.Count > 0)
                {
                    // If we couldn't adjust for an overlap, then throw this label away.
                    if (!AdjustForOverlap(ref a_LabelRectangle, overlappingLabels))
                        return false;
                }

            }   // if we have close labels

            // If we managed to not have any overlaps, then insert this location in the
            // tree so we don't overlap anyone else.
            m_LaidoutLabels.Insert(envelope, a_LabelRectangle);

            // Return true to indicate that there was no overlap detected.
            return true;


        }   // CheckOverlap()

        /// <summary>
        /// Adjust the location of LabelRectangle so that it doesn't overlap any of the other
        /// labels contained in the OverlappingLabels ArrayList.
        /// </summary>
        /// <param name="a_LabelRectangle">The rectangle to check for overlaps</param>
        /// <param name="a_OverlappingLabels">The array of overlapping labels</param>
        /// <returns>
        /// False: no adjustment is performed.
        /// </returns>
        protected bool AdjustForOverlap(ref RectangleF a_LabelRectangle, ArrayList a_OverlappingLabels)
        {
            // This always returns false, so in CheckOverlap any real overlap rejects the label.
            return false;

        }   // AdjustForOverlap()

		#endregion // Protected Accessors


    }   // LabelLayout


    /// <summary>
    /// This is a singleton class, which means that there can be only one of them.
    /// 
    /// This class is responsible for keeping track of labels so that they are not overlapping.
    /// </summary>
    public sealed class LabelEngine
    {
        /// <summary>
        /// Singleton LabelEngine that exists only as long as the application is running.
        /// </summary>
        private static volatile LabelEngine m_SingletonInstance = null;

        /// <summary>
        /// All singleton creation locks on this object, so two threads reading Instance at once
        /// still build only one engine.
        /// </summary>
        private static volatile object m_SyncRoot = new Object();

        /// <summary>
        /// An event handler that is called whenever a label is added.
        /// </summary>
        public event EventHandler LabelAdded;

        /// <summary>
        /// An event handler that is called whenever a label is removed.
        /// </summary>
        public event EventHandler LabelRemoved;

        /// <summary>
        /// Internal method used to raise the LabelAdded event.
        /// </summary>
        /// <param name="a_EventArgs">The parameters of this event when it is fired</param>
        internal void OnLabelAdded(EventArgs a_EventArgs)
        {
            // Handlers run on the raising thread; after a background registration that is the
            // worker thread.
            if (LabelAdded != null)
                LabelAdded(this, a_EventArgs);
        }

        /// <summary>
        /// Internal method used to raise the LabelRemoved event.
        /// </summary>
        /// <param name="a_EventArgs">The parameters of this event when it is fired</param>
        internal void OnLabelRemoved(EventArgs a_EventArgs)
        {
            if (LabelRemoved != null)
                LabelRemoved(this, a_EventArgs);
        }

        /// <summary>
        /// This is a Hashtable of Quadtree arrays containing the labels for each Label Registrant.
        /// </summary>
        private Hashtable m_RegistrantLabels = new Hashtable();

        /// <summary>
        /// Guards the registrant table and its quadtrees across the GUI and worker threads.
        /// </summary>
        private readonly object m_LabelLock = new object();

        /// <summary>
        /// Constructor for the Singleton LabelEngine class.  Initialize the private data
        /// members for the class.
        /// </summary>
        public LabelEngine()
        {
            // Instance is the shared engine; an instance made directly has its own empty
            // registrant table.
            InitializeEngine();

        }   // LabelEngine()


        /// <summary>
        /// We are making this a singleton, which means that there should be only one
        /// instance that lives as long as the program.
        /// </summary>
        public static LabelEngine Instance
        {
            get
            {
                // The second check inside the lock stops a thread that waited on the lock from
                // building a second instance. The volatile field keeps the first check from seeing
                // an instance that is not fully built.
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new LabelEngine();
                    }
                }

                return m_SingletonInstance;

            }   // Instance

        }   // Singleton Instance

        /// <summary>
        /// Initialize the Private members of the LabelEngine class.
        /// </summary>
        private void InitializeEngine()
        {
        }   // InitializeEngine()


        /// <summary>
        /// Register a label to be drawn.  This function makes sure that the specified object has 
        /// the registrant labels set up.  This creates a new set of Quadtree objects for each
        /// registrant and creates an entry in a Hastable for easy later lookup.
        /// </summary>
        /// <param name="a_LabelRegistrant">The ILabelRegistrant requesting the label</param>
        /// <param name="a_LabelInfo">The label information to immediately register</param>
        public void RegisterLabel(ILabelRegistrant a_LabelRegistrant, LabelInfo a_LabelInfo)
        {
            // Null arguments are logged before they are thrown, so the failure is recorded even if
            // the caller swallows it.
            if (a_LabelRegistrant == null)
            {
                ArgumentNullException e = new ArgumentNullException("a_LabelRegistrant", 
                    "Specified Label Registrant was null.");
                Log.Error("Throwing Argument Null Exception in RegisterLabel().", e);
                throw e;
            }
            
            if (a_LabelInfo == null)
            {
                ArgumentNullException e = new ArgumentNullException("a_LabelInfo",
                    "Specified Label Info was null.");
                Log.Error("Throwing Argument Null Exception in RegisterLabel().", e);
                throw e;
            }

            lock (m_LabelLock)
            {
                // Make sure that the specified Registrant has already been set up.
                SetupRegistrant(a_LabelRegistrant);

                // Get the Registrant Quadtrees that match this specified label registrant
                Quadtree[] RegistrantQuadtrees = (Quadtree[])m_RegistrantLabels[a_LabelRegistrant];

                // Check whether this label should be registered or used to replace another label.
                RegisterLabel(RegistrantQuadtrees, a_LabelInfo);
            }

        }   // RegisterLabel()


        /// <summary>
        /// Worker method for actually performing the Label registration.
        /// </summary>
        /// <param name="a_RegistrantLabels">The Quadtrees of the registrant, one per priority</param>
        /// <param name="a_LabelInfo">The label to register</param>
        internal void RegisterLabel(Quadtree[] a_RegistrantLabels, LabelInfo a_LabelInfo)
        {
            lock (m_LabelLock)
            {
            // Now that we know it is safe to get the Labels, we need to check for duplicate labels.
            ArrayList closeLabels = a_RegistrantLabels[(int)a_LabelInfo.Priority-1].Query(a_LabelInfo.Geometry.GetEnvelopeInternal());
            // Only labels at the same priority whose bounds meet the new label's envelope are
            // checked, so equal text at another priority or far away is stored separately.
            foreach (LabelInfo li in closeLabels)
            {
                // If the new LabelInfo is equal to one already in the Quadtree, then 
                // don't bother continuing.
                if (a_LabelInfo.Equals(li))
                    return;

                // Check if the text matches one already in use.  If so, then use the
                // larger of the two geometries
                if (string.Compare(a_LabelInfo.Text, li.Text, true) == 0)
                {
                    // If the new geometry is larger than the one already in the Quadtree,
                    // then use the new one.
                    if (a_LabelInfo.Geometry.GetArea() > li.Geometry.GetArea())
                        li.Geometry = a_LabelInfo.Geometry;

                    // Return after replacing the longer of two similar labels.
                    return;
                }

            }   // foreach Label

            // If we made it this far, then insert the passed in LabelInfo object into the 
            // Selected Priority Quadtree.
            a_RegistrantLabels[(int)a_LabelInfo.Priority-1].Insert(a_LabelInfo.Geometry.GetEnvelopeInternal(), a_LabelInfo);
            }

        }   // RegisterLabel()


        
        /// <summary>
        /// Register the specified ArrayList of LabelInfo objects using a new thread to make
        /// sure that the GUI isn't bogged down by large lists of labels to continue.
        /// </summary>
        /// <param name="a_LabelRegistrant">The ILabelRegistrant requesting the labels</param>
        /// <param name="a_LabelInfos">The list of label geometries and associated text</param>
        public void RegisterLabels(ILabelRegistrant a_LabelRegistrant, ArrayList a_LabelInfos)
        {
            // The checks run on the caller's thread, so bad arguments fail here and not inside the
            // worker.
            if (a_LabelRegistrant == null)
            {
                ArgumentNullException e = new ArgumentNullException("a_LabelRegistrant", 
                    "Specified Label Registrant was null.");
                Log.Error("Throwing Argument Null Exception in RegisterLabel().", e);
                throw e;
            }

            if (a_LabelInfos == null)
            {
                ArgumentNullException e = new ArgumentNullException("a_LabelInfos", 
                    "Specified ArrayList of Label Infos was null.");
                Log.Error("Throwing Argument Null Exception in RegisterLabel().", e);
                throw e;
            }

            // Only continue if this arraylist actually has something in it.
            if (a_LabelInfos.Count == 0)
                return;

            // Launch a new thread to register the labels so the main thread can continue.
            RegisterLabelsThread threadRunner = new RegisterLabelsThread(a_LabelRegistrant, a_LabelInfos);

            // Launch the Asynchronous thread to start registering labels.
            Thread asyncThread = new Thread(new ThreadStart(threadRunner.RegisterLabels)); 
            // The call returns at once. The labels appear later, and LabelAdded signals when the
            // whole batch is in.
            asyncThread.Start();

        }   // RegisterLabels()


        /// <summary>
        /// external function used to initialize the Label Engine for the specified label registrant.
        /// </summary>
        /// <param name="a_LabelRegistrant">The registrant requesting the Label Setup</param>
        internal void SetupRegistrant(ILabelRegistrant a_LabelRegistrant)
        {
            // The check and the insert run under one lock, so only one set of quadtrees is built
            // for a new registrant.
            lock (m_LabelLock)
            {
            if (!m_RegistrantLabels.ContainsKey(a_LabelRegistrant))
            {
                // This label registrant has labels associated with it.  Loop through all of 
                // the priority levels and create a quadtree for each priority.
                Quadtree[] LabelRegistrantList = new Quadtree[Enum.GetValues(typeof(LabelPriority)).Length];
                for (int priorityLoop = 0; priorityLoop < LabelRegistrantList.Length; priorityLoop++)
                {
                    LabelRegistrantList[priorityLoop] = new Quadtree();

                }   // For each Priority level

                // Add the list to the Hashtable as well.
                Hashtable syncHash = Hashtable.Synchronized(m_RegistrantLabels);
                // The write goes through a synchronized wrapper; reads elsewhere use the plain
                // table.
                syncHash[a_LabelRegistrant] = LabelRegistrantList;
            }
            }

        }   // SetupRegistrant()



        /// <summary>
        /// Function to quick function to get the RegistrantLabels for the specified LabelRegistrant
        /// without having to do a function call each time which could be slow.
        /// </summary>
        /// <param name="a_LabelRegistrant">The Label Registrant to retrieve labels for.</param>
        /// <returns>An array of Quadtree containing all of the labels for the specified registrant.</returns>
        internal Quadtree[] GetRegistrantLabels(ILabelRegistrant a_LabelRegistrant)
        {
            // This returns null for a registrant that SetupRegistrant has not yet added.
            lock (m_LabelLock)
            {
                return (Quadtree[])m_RegistrantLabels[a_LabelRegistrant];
            }

        }   // GetRegistrantLabels()


        /// <summary>
        /// Unregister all labels associated with the specified Label Registrant.  If no
        /// Label Registrant is found, then the function exits without taking any action.
        /// </summary>
        /// <param name="a_LabelRegistrant">The registrant to unregister all labels for</param>
        public void UnregisterLabels(ILabelRegistrant a_LabelRegistrant)
        {
            // Check if the passed in object is null.
            if (a_LabelRegistrant == null)
            {
                ArgumentNullException e = new ArgumentNullException("a_LabelRegistrant", 
                    "Specified Label Registrant was null.");
                Log.Error("Throwing Argument Null Exception in RegisterLabel().", e);
                throw e;
            }

            // Check that this ILabelRegistrant has already been registered
            // with the Label Engine.
            lock (m_LabelLock)
            {
            if (m_RegistrantLabels.ContainsKey(a_LabelRegistrant))
            {
                // Remove this object from the Hashtable.
                Hashtable syncHash = Hashtable.Synchronized(m_RegistrantLabels);
                // Removing the entry drops every label for this registrant at every priority. A
                // registration thread still running keeps adding to the removed quadtrees.
                syncHash.Remove(a_LabelRegistrant);

            }   // if a_LabelRegistrant is valid
            }

        }   // UnregisterLabels()


        /// <summary>
        /// This method returns labels that are within boundingRect.  The labels
        /// are taken from the level of priority that is input in the priority
        /// parameter.
        /// </summary>
        /// <param name="a_LabelRegistrant">The registrant requesting labels</param>
        /// <param name="a_Priority">the priority to get</param>
        /// <param name="a_BoundingEnvelope">The region to get labels from</param>
        /// <returns>An ArrayList of the labels within boundingRect.</returns>
        public ArrayList GetLabels(ILabelRegistrant a_LabelRegistrant, 
            LabelPriority a_Priority, Envelope a_BoundingEnvelope)
        {
            // An unknown registrant throws instead of returning an empty list, so callers must
            // register first.
            lock (m_LabelLock)
            {
            if (m_RegistrantLabels.ContainsKey(a_LabelRegistrant))
            {
                Quadtree[] RegistrantLabels = (Quadtree[])m_RegistrantLabels[a_LabelRegistrant];
                
                // Priority minus one picks the quadtree, so Low reads slot 0.
                return RegistrantLabels[(int)a_Priority-1].Query(a_BoundingEnvelope);

            }   // if The specified Label Registrant has already been registered
            }

            // Log that we are in an error state and throw an exception.
            ArgumentException ae = new ArgumentException("The specified ILabelRegistrant has not "
                + "been registered with the Label Engine.", "a_LabelRegistrant");

            Log.Error("GetLabels() called with an unregistered Label Registrant.", ae);
            throw ae;
   
        }   // GetLabels()


        /// <summary>
        /// This method takes all of the labels that have been placed in the Label Engine
        /// for the specified priority and draws those of visible registrants that fall
        /// within the viewable area.
        /// </summary>
        /// <param name="a_Priority">The Levl of label to draw</param>
        /// <param name="a_CoordinateSystem">the current coord system</param>
        /// <param name="a_Graphics">the graphics context for drawing</param>
        /// <param name="a_LabelLayout">The placement of the Labels during this paint</param>
        public void LayoutLabels(LabelPriority a_Priority, CoordinateSystem a_CoordinateSystem, 
            System.Drawing.Graphics a_Graphics, ref LabelLayout a_LabelLayout)
        {
            // A new layout is handed back through the ref parameter, so the caller can pass it to
            // the next priority in the same paint.
            if (a_LabelLayout == null)
                a_LabelLayout = new LabelLayout();

            // Iterate through all of the Registrants and get the specified labels
            // from each Registrant.
            lock (m_LabelLock)
            {
            foreach (ILabelRegistrant lr in m_RegistrantLabels.Keys)
            {
                // Hidden registrants are skipped here without being queried.
                if (lr.AreLabelsVisible)
                {
                    // The query covers the whole view, and LabelLayout.LayoutLabels then drops any
                    // label whose top-left corner falls outside it.
                    ArrayList Labels = GetLabels(lr, a_Priority, (Envelope)a_CoordinateSystem);

                    // Layout the Labels based on the Label Layout object.
                    a_LabelLayout.LayoutLabels(Labels, a_CoordinateSystem, a_Graphics);

                }   // if Labels are visible

            }   // while more registrants
            }

        }   // LayoutLabels()

    }   // LabelEngine
}   // LibLabelEngine
