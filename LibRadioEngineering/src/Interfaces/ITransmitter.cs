/*
 * The transmitting end of a path: a frequency record with a transmit power budget, a time delay
 * shift and a color.
 */
using System.ComponentModel;
using System.Drawing;

using LibRadioEngineering.Link;
using LibCore.Units;

namespace LibRadioEngineering.Interfaces
{
  public interface ITransmitter : IFrequency, IEditableObject
  {
    #region Properties
    Nanosecond TimeDelayShift { get; set; }
    TxPowerBudget PowerBudget { get; set; }
    System.Drawing.Color MLSColor { get; set; }
    #endregion
  }
}
