using System;

namespace LibCore
{
    /// <summary>
    /// Base class for objects that are loaded from repository files
    /// </summary>
    public abstract class FileRepositoryObject
    {
        /// <summary>
        /// Requests the object to execute load operation from file.
        /// </summary>
        /// <param name="a_FullFileName">Full assets file path that will be loaded</param>
        public abstract bool LoadFromFile(String a_FullFileName);
        /// <summary>
        /// Returns an independent copy of the object; callers cast the result back to the concrete
        /// type.
        /// </summary>
        public abstract Object Duplicate();
    }
}
