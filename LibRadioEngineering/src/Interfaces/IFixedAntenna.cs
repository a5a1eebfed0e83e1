/*
 * A fixed antenna whose HAAT and Location hide the IAntenna members through new.
 */
using System.ComponentModel;

using LibCore.Units;

namespace LibRadioEngineering.Interfaces
{
  public interface IFixedAntenna : IAntenna, IEditableObject
  {
    new Meter HAAT { get; set; }
    new ILocation Location { get; set; }
  }
}
