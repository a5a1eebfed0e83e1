using System;

using LibCore;
using LibCore.Geo;
using LibCore.Units;

namespace LibPropagation
{
    /// <summary>
    /// Serializable typed collection of InterferenceMatrix objects; it adds no members of its own.
    /// </summary>
    [Serializable()]
    public class InterferenceMatrixCollection : PropagationObjectCollection<InterferenceMatrix>
    {
        public InterferenceMatrixCollection()
        {
        }

    }
}
