/*
 * Contract for a named plugin with three Initialize overloads, each returning a bool.
 */
using LibCore.Data;

namespace LibPluginInterfaces
{
    public interface IPlugin
    {
        string Name { get; set; }
        bool Initialize(DataSource a_DataSource);
        bool Initialize();
        bool Initialize(params object[] a_InitParams);
    }
}
