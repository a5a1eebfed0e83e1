/*
 * Exposes the data source a record comes from.
 */
using LibRadioEngineering.Misc;

namespace LibRadioEngineering.Interfaces
{
  public interface IHeader
  {
    DataSourceEnum DataSource { get; set; }
  }
}
