/*
 * A mobile antenna that adds a position height above mean sea level.
 */
using System.ComponentModel;

using LibCore.Units;

namespace LibRadioEngineering.Interfaces
{
  public interface IMobileAntenna : IAntenna, IEditableObject
  {
    Meter PositionAMSL { get; set; }
  }
}
