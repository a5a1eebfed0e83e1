/*
 * Serializable collection of propagation matrix descriptors that adds only a parameterless
 * constructor to its generic base.
 */
using System;

using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibRadioDatabases;
using LibRadioEngineering.Interfaces;

namespace LibPropagation
{
  [Serializable]
  public class PropagationMatrixDescriptionCollection : PropagationObjectCollection<PropagationMatrixDescriptor>
  {
    public PropagationMatrixDescriptionCollection()
    { }
  }





}
