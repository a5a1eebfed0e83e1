using System;
using System.Collections;
using System.Reflection;

namespace LibCore.Helpers
{
	/// <summary>
	/// Provides helper methods for registering event handlers.
	/// </summary>
	public sealed class EventHelper
	{
		private EventHelper() { }

		/// <summary>
		/// Registers all the event handler methods from the specified event subscriber object with the specified
		/// event publisher object.
		/// </summary>
		/// <param name="a_EventPublisher">The publisher object with the events to register.</param>
		/// <param name="a_EventSubscriber">
		/// The subscriber object with the public or private event handler methods.
		/// </param>
		/// <remarks>
		/// This is a simple event handler registration method that takes advantage of the naming conventions of .NET
		/// event handling and the power of reflection. All public <i>and</i> private event handler methods that
		/// represent methods that wish to respond to the events that <paramref name="a_EventPublisher"/> is publishing.
		/// In addition, the names of the event handler methods must match the event name prepended with "On". So,
		/// for example, the event handler method for the Load event of a System.Windows.Forms.Form object would be
		/// OnLoad(object sender, System.EventArgs e). This naming convention makes it extremely easy to wire up
		/// event handlers at run-time. If you want to change the event handlers for an object, just change the names
		/// of the event handlers (or add new event handlers). Client code does not have to know anything about how
		/// to register specific event handlers.
		/// </remarks>
		public static void RegisterEventHandlers(object a_EventPublisher, object a_EventSubscriber)
		{
			// Either argument being null makes the call a silent no-op rather than an error.
			if (a_EventPublisher == null || a_EventSubscriber == null) return;

			EventInfo[] v_Events = a_EventPublisher.GetType().GetEvents();
			// Private and static handlers are included, so a private OnX method on the subscriber
			// is wired just like a public one.
			MethodInfo[] v_Methods = a_EventSubscriber.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public |
				BindingFlags.Static | BindingFlags.Instance);

			// Keyed by method name, so only the first overload of an OnX name is kept; later
			// overloads throw on Add and are swallowed below.
			Hashtable v_Table = new Hashtable(v_Methods.Length);
			foreach (MethodInfo v_Method in v_Methods)
			{
				if (v_Method.Name.StartsWith(m_EventHandlerPrefix))
				{
					try
					{
						v_Table.Add(v_Method.Name, v_Method);
					}
					catch {}
				}
			}

			foreach (EventInfo v_Event in v_Events)
			{
				// Only an exact "On" plus event name match is used; handlers for events the
				// publisher does not expose are ignored.
				MethodInfo v_Handler = v_Table[m_EventHandlerPrefix + v_Event.Name] as MethodInfo;
				if (v_Handler != null)
				{
					Delegate v_Delegate;
					if (v_Handler.IsStatic)
					{
						// A static handler gets no target; an instance handler is bound to the
						// subscriber. CreateDelegate throws if the signature does not fit the
						// event's delegate type, and nothing here catches it.
						v_Delegate = Delegate.CreateDelegate(v_Event.EventHandlerType, v_Handler);
					}
					else
					{
						v_Delegate = Delegate.CreateDelegate(v_Event.EventHandlerType, a_EventSubscriber, v_Handler.Name);
					}

					v_Event.AddEventHandler(a_EventPublisher, v_Delegate);
				}
			}
		}

		/// <summary>
		/// Unregisters all the event handler methods from the specified event subscriber object with the specified
		/// event publisher object.
		/// </summary>
		/// <param name="a_EventPublisher">The publisher object with the events to unregister.</param>
		/// <param name="a_EventSubscriber">
		/// The subscriber object with the public or private event handler methods.
		/// </param>
		/// <remarks>
		/// This method unregisters all the event handler methods from the specified event subscriber object with the
		/// specified event publisher object. This method takes advantage of the naming conventions of .NET event
		/// handling and the power of reflection.
		/// </remarks>
		public static void UnregisterEventHandlers(object a_EventPublisher, object a_EventSubscriber)
		{
			// Mirrors RegisterEventHandlers so the same handlers are matched; removal works
			// because a new delegate with the same target and method compares equal to the one
			// added.
			if (a_EventPublisher == null || a_EventSubscriber == null) return;

			EventInfo[] v_Events = a_EventPublisher.GetType().GetEvents();
			MethodInfo[] v_Methods = a_EventSubscriber.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public |
				BindingFlags.Static | BindingFlags.Instance);

			Hashtable v_Table = new Hashtable(v_Methods.Length);
			foreach (MethodInfo v_Method in v_Methods)
			{
				if (v_Method.Name.StartsWith(m_EventHandlerPrefix))
				{
					try
					{
						v_Table.Add(v_Method.Name, v_Method);
					}
					catch {}
				}
			}

			foreach (EventInfo v_Event in v_Events)
			{
				MethodInfo v_Handler = v_Table[m_EventHandlerPrefix + v_Event.Name] as MethodInfo;
				if (v_Handler != null)
				{
					Delegate v_Delegate;
					if (v_Handler.IsStatic)
					{
						v_Delegate = Delegate.CreateDelegate(v_Event.EventHandlerType, v_Handler);
					}
					else
					{
						v_Delegate = Delegate.CreateDelegate(v_Event.EventHandlerType, a_EventSubscriber, v_Handler.Name);
					}

					v_Event.RemoveEventHandler(a_EventPublisher, v_Delegate);
				}
			}
		}

		public static void FireEvent(Delegate a_EventDelegate, params object[] a_EventArgs)
		{
			if (a_EventDelegate == null) return;

			// Each subscriber is invoked separately so one failing handler does not stop the rest;
			// their exceptions are discarded and return values are lost.
			Delegate[] va_Invocation = (Delegate[]) a_EventDelegate.GetInvocationList();

			foreach (Delegate v_EventDelegate in va_Invocation)
			{
				try
				{
					if (v_EventDelegate != null) v_EventDelegate.DynamicInvoke(a_EventArgs);
				}
				catch {}
			}
		}

		/// <summary>
		/// Runs the delegate synchronously on the main form's thread through Control.Invoke,
		/// despite the name; the caller blocks until it finishes. With no main form it runs on the
		/// calling thread and exceptions propagate.
		/// </summary>
		public static void FireAsyncEvent(Delegate a_Delegate, params object[] a_DelegateParameterList)
		{
			if (a_Delegate == null) return;

			if (MainFormReference.MainForm != null)
			{
				MainFormReference.MainForm.Invoke(a_Delegate, a_DelegateParameterList);
			}
			else
			{
				a_Delegate.DynamicInvoke(a_DelegateParameterList);
			}
		}

		/// <summary>
		/// This directive contains the prefix that must be prepended to the event name in order to be considered
		/// a candidate to register as an event handler. If different event names need to be events for the same
		/// method name, this is the directive to manipulate.
		/// </summary>
		private static string m_EventHandlerPrefix = "On";
	}
}
