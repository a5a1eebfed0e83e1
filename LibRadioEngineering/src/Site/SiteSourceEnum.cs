/*
 * Lists where a site's data came from, numbered from zero.
 */
namespace LibRadioEngineering.Site
{
  public enum SiteSourceEnum
  {
    None = 0,
    FCC_Pending,
    FCC_Granted,
    FCC_Notification,
    Local,
  }
}
