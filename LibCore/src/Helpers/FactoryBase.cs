using System;
using System.Collections;

namespace LibCore.Helpers
{
	/// <summary>
	/// Summary description for FactoryBase.
	/// </summary>
	public class FactoryBase
	{
		#region Instance variables.

		/// <summary>
		/// These fields are static, so every derived factory shares a single sync object, singleton
		/// and type list across the whole hierarchy.
		/// </summary>
		[ NonSerialized() ] protected static volatile object m_SyncRoot = new object();
		[ NonSerialized() ] protected static volatile FactoryBase m_SingletonInstance = null;
		[ NonSerialized() ] protected static ArrayList m_AvailableFactoryTypes = new ArrayList();

		#endregion

		/// <summary>
		/// Protected constructor.
		/// </summary>
		protected FactoryBase()
		{
			// Constructing any derived factory replaces the shared instance, so the most recently
			// constructed factory wins.
			m_SingletonInstance = this;
		}

		#region Class Accessor Functions

		/// <summary>
		/// Gets the instance of the FactoryBase singleton object.
		/// </summary>
		/// <value>The factory base.</value>
		public static FactoryBase Instance
		{
			get 
			{
				// Note: Want to optimise thread safety.

				if (m_SingletonInstance == null)
				{
					lock (m_SyncRoot)
					{
						if (m_SingletonInstance == null)
						{
						}
					}
				}

				// The getter never creates a factory. It stays null until some derived factory has
				// been constructed.
				return m_SingletonInstance; 
			}
		} // End property: Instance.

		/// <summary>
		/// Gets the available factory types.
		/// </summary>
		/// <value>The available factory types.</value>
		public static ArrayList AvailableFactoryTypes
		{
			get 
			{
				// The list itself is returned, so callers add and remove types on the shared list
				// directly.
				return m_AvailableFactoryTypes; 
			}
		} // End property: AvailableFactoryTypes.


		#endregion

		#region Object Creation methods.

		/// <summary>
		/// Creates the Type of object as specified on the input parameter.
		/// Note: Derived Factory classes should override this method.
		/// </summary>
		/// <param name="a_ControlTypeName">Name of the control type.</param>
		/// <returns></returns>
		protected virtual object CreateObject( string a_ControlTypeName )
		{
			// The base version creates nothing; only an override produces objects.
			return (null);
		} // End method: CreateObject.

		/// <summary>
		/// Creates the Type of object as specified on the input parameter, using the specified arguments.
		/// Note: Derived Factory classes should override this method.
		/// </summary>
		/// <param name="a_ControlTypeName">Name of the control type.</param>
		/// <param name="a_Args">The_ args.</param>
		/// <returns></returns>
		protected virtual object CreateObject( string a_ControlTypeName, object[] a_Args )
		{
			return (null);
		} // End method: CreateObject.

		/// <summary>
		/// Creates the specified type of object.
		/// </summary>
		/// <param name="a_ControlTypeName">Name of the control type.</param>
		/// <returns></returns>
		public static object Create( string a_ControlTypeName )
		{
			// This throws NullReferenceException if no factory has been constructed yet. Only the
			// single-argument overload is reachable through Create.
			return( Instance.CreateObject( a_ControlTypeName ) );
		} // End method: Create.

		#endregion
	} // End class: FactoryBase.
} // End namespace: LibCore.Helpers.
