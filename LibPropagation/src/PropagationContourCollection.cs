/*
 * Serializable collection of contour objects, built on the generic propagation object collection.
 */
namespace LibPropagation
{
  using System;


  [Serializable]
  public class PropagationContourCollection : PropagationObjectCollection<ContourBase>
  {
    public PropagationContourCollection() : base()
    {

    }
  }
}
