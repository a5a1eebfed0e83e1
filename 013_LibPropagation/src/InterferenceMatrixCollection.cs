using System;

using LibCore;
using LibCore.Geo;
using LibCore.Geo.Interfaces;
using LibCore.Units;
using LibCore.Units.Interfaces;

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
