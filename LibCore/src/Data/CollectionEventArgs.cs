/*
 * Event arguments that carry a single object, fixed at construction and exposed read-only, so
 * handlers can see which item the event concerns.
 */
using System;

namespace LibCore.Data
{
	public class CollectionEventArgs : EventArgs
	{
		protected object m_EventObject;

		//-------------------------------------------------------------------
		public object EventObject
		{
			get { return m_EventObject; }
		}

		//-------------------------------------------------------------------
		public CollectionEventArgs(object a_EventObject)
		{
			m_EventObject = a_EventObject;
		}
	};
}
