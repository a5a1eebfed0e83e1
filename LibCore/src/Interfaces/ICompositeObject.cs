/*
 * Contract for an object built from named parts: parts are added as objects, then fetched,
 * removed, enabled or disabled by name, with ReCalculate and a settable plug-in code value.
 */
namespace LibCore.Interfaces
{
	public interface ICompositeObject
	{
		void Add ( object a_Object );
		object Get ( string a_ObjectName );
		void RemoveMatrix ( string a_ObjectName );
		void ReCalculate ();
		bool Enabled ( string a_ObjectName );
		void Enable ( string a_ObjectName );
		void Disable ( string a_ObjectName );
		object CompositionPluginCode { set; get; }
	}
}
