using System;
using LibCore.Graphics;
using LibGeotools.Geometries;
using LibGeotools.Index.Quadtree;

namespace LibLabelEngine
{
    /// <summary>
    /// The priority at which a specific piece of text should be plotted as a
    /// label onto the map.
    /// </summary>
    // NOTE: The order of the constants in this enumeration should remain unchanged
    // because their value is used to find the corresponding Quadtree for each
    // of the labels.  If this should change, also modify RegisterLabel() and
    // GetLabels() in LabelEngine.cs.  Also, the Low priority should always use
    // an index value of 0.
    public enum LabelPriority
    {
        /// <summary>
        /// Low is 1, so the quadtree index is the value minus one; this keeps Low at slot 0 and
        /// Permanent at slot 3.
        /// </summary>
        Low  = 1,
        Medium = 2,
        High = 3,
        Permanent = 4

    }   // LabelPriority

    /// <summary>
    /// A class that holds all of the details of a single label.
    /// </summary>
    public class LabelInfo
    {

		#region Private Members

        // The text that is being displayed.
		protected string                     m_LabelText = string.Empty;
        // The font style of the text.                        
        protected DrawingStyle              m_LabelStyle;
        // The priority of this label.  This determines when this label may be
        // overwritten by a label with a higher priority.
        protected LabelPriority             m_Priority = LabelPriority.Medium;
        // The point on the map corresponding to where this label should be drawn
        protected Geometry                  m_LabelGeometry;


		#endregion // Private Members


		#region Public Methods

		#region Constructors

        /// <summary>
        /// Create a new LabelInfo object with the specified parameters.
        /// </summary>
        /// <param name="a_Text">The text of the Label</param>
        /// <param name="a_Style">The Drawing Style to use for drawing the text.</param>
        /// <param name="a_Priority">The priority of this label.</param>
        /// <param name="a_Geometry">The geometric location of this label.</param>
        public LabelInfo(string a_Text, DrawingStyle a_Style, LabelPriority a_Priority, 
            Geometry a_Geometry)
        {
            // The values are stored as given, with no null checks; a null geometry only fails
            // later, when Equals, GetHashCode or registration dereference it.
            m_LabelText    = a_Text;
            m_LabelStyle   = a_Style;
            m_Priority     = a_Priority;
            m_LabelGeometry = a_Geometry;

        }   // LabelInfo()

		#endregion // Constructors



		#region Utility Functions

        /// <summary>
        /// Returns true if the specified object has the same contents as this one
        /// </summary>
        /// <param name="a_RHS">An object</param>
        /// <returns>
        /// True: The specified object has the same contents as this one.
        /// False: otherwise
        /// </returns>
        public override bool Equals(object a_RHS)
        {
            // Check if RHS can be typecasted as a LabelInfo object.
            LabelInfo rhs = a_RHS as LabelInfo;
            
            // If the RHS is not a LabelInfo object, then return false.
            if (rhs == null)
                return false;

            // Check if this LabelInfo has the same contents as the RHS.
            if (string.Compare(m_LabelText, rhs.m_LabelText, true) == 0 
                && this.m_Priority == rhs.m_Priority 
                && this.m_LabelGeometry.Equals(rhs.m_LabelGeometry))
                return true;

            // Equality needs text that matches ignoring case, the same priority and equal
            // geometries; style is not compared, so two labels that differ only in style count as
            // duplicates.
            return false;

        }   // Equals()


        /// <summary>
        /// Overriding the GetHashCode() function.
        /// </summary>
        /// <returns>A hash code based on the geometry location</returns>
        public override int GetHashCode()
        {
            // Hashing uses only the geometry, so labels equal under Equals always share a hash
            // code. Setting Geometry on a label held in a hashed collection changes its hash.
            return m_LabelGeometry.GetHashCode();
        
        }   // GetHashCode()


		#endregion // Utility Functions



		#region Public Accessors

        /// <summary>
        /// The Geometry indicating where to label the text.
        /// </summary>
        public LibGeotools.Geometries.Geometry Geometry
        {
            get { return m_LabelGeometry; }
            set
            {
                // RegisterLabel writes here to swap in a larger geometry. The quadtree entry keeps
                // the envelope it was inserted under, so the label is still found only by its old
                // extent.
                m_LabelGeometry = value;

            }   // Set

        }   // Geometry

        /// <summary>
        /// The Text of the label being drawn.
        /// </summary>
        public string Text
        {
            get { return m_LabelText; }
            // Equality and duplicate merging compare text ignoring case, so "Main St" and "MAIN
            // ST" count as the same label.
            set { m_LabelText = value; }

        }   // Text

        /// <summary>
        /// The Drawing Style being used to draw this label.
        /// </summary>
        public DrawingStyle Style
        {
            get { return m_LabelStyle; }
            set { m_LabelStyle = value; }

        }   // Style

        /// <summary>
        /// The Label Priority used when drawing this label.
        /// </summary>
        public LabelPriority Priority
        {
            get { return m_Priority; }
            set { m_Priority = value; }

        }   // Priority

		#endregion // Public Accessors

		#endregion // Public Methods



    }   // LabelInfo

}   // LibLabelEngine
