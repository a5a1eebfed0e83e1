/*
 * Lists where a record's data came from.
 */
namespace LibRadioEngineering.Misc
{
  public enum DataSourceEnum
  {
    None = 0,
    FCC_Pending,
    FCC_Granted,
    FCC_Notification,
    Coordination,
    Local,
  }
}
