/*
 * Serializable collection type for PropagationMatrix objects, adding nothing to its base.
 */
using System;

using LibCore;
using LibRadioEngineering.Interfaces;

namespace LibPropagation
{
    [Serializable]
    public class PropagationMatrixCollection : PropagationObjectCollection<PropagationMatrix>
    {
    }

}
