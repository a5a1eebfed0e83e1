using System;

namespace LibInterfaces
{
    /// <summary>
    /// Represents a view for the specified object.
    /// </summary>
    public interface IObjectView
    {
        /// <summary>
        /// Gets the type of the visualizable object.
        /// </summary>
        Type ViewType
        {
            get;
        }

        /// <summary>
        /// Gets or sets the object that is viewed inside the visualizer.
        /// </summary>
        /// <remarks>The type of the object depends on the type of the view.</remarks>
        object ViewableObject
        {
            // Whoever sets this should pass an object whose type fits ViewType.
            get;
            set;
        }
    }
}
