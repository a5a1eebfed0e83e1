/*
 * Contract for plugins that turn an untyped input object into a double.
 */
namespace LibPluginInterfaces.Calculator
{
    public interface ICalculatorPlugin
    {
        void CreateQuickClasses();
        double Calculate(object a_InputParameters);
    }
}
