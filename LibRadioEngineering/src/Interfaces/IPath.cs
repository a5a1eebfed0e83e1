/*
 * Describes an editable RF path from a transmitter to a receiver within an RF system, with a
 * change event.
 */
using System.ComponentModel;

using LibRadioEngineering.Link;
using LibRadioEngineering.Path;

namespace LibRadioEngineering.Interfaces
{
  public interface IRF_Path : IEditableObject
  {
    #region Properties
    string Name { get; set; }
    IRF_System RF_System { get; set; }
    ITransmitter Transmitter { get; set; }
    IPathReceiver Receiver { get; set; }
    /// <summary>
    /// Getter only; the budget cannot be assigned through this interface.
    /// </summary>
    LinkBudget LinkBudget { get; }
    #endregion

    event IRF_PathChangedEventHandler IRF_PathChanged;
  }

  public delegate void IRF_PathChangedEventHandler(object a_Sender, RF_PathChangedEventArgs a_EventArgs);
}
