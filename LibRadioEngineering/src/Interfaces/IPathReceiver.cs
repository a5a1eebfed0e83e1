/*
 * The receiving end of a path: a frequency record with a receiver power budget.
 */
using System.ComponentModel;

using LibCore.Units;
using LibRadioEngineering.Link;

namespace LibRadioEngineering.Interfaces
{
  public interface IPathReceiver : IFrequency, IEditableObject
  {
    RxPowerBudget PowerBudget { get; set; }
  }
}
