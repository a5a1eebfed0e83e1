/*
 * Contract for a container of named objects that can be added, fetched, removed, enabled or
 * disabled individually, and recalculated.
 */
using LibCore;

namespace LibInterfaces
{
	public interface ICompositeObject
	{
		object CompositionPluginCode
		{
			get;
			set;
		}

		void Add(object a_Object);
		object Get(string a_ObjectName);
		void RemoveMatrix(string a_ObjectName);
		void ReCalculate();

		bool Enabled(string a_ObjectName);
		void Enable(string a_ObjectName);
		void Disable(string a_ObjectName);	
	}
}
