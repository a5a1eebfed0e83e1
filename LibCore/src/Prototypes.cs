using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#region Delegates
namespace LibCore
{
	/// <summary>
	/// Prototype of an Event Handler where a event name is specified in the EventArgs object.
	/// </summary>
	public delegate void EventHandlerPrototype(object sender, EventArgs e);

    /// <summary>
    /// Support for marking methods as being finalizable.
    /// </summary>
    public delegate void DestructorDelegate();

    /// <summary>
    /// Generic Event Handler
    /// </summary>
    /// <typeparam name="TSender">sender</typeparam>
    /// <typeparam name="TEventArgs">event args</typeparam>
    /// <param name="a_Sender">sender</param>
    /// <param name="a_EventArgs">event args</param>
    public delegate void GenericEventHandler<TSender, TEventArgs>(TSender a_Sender, TEventArgs a_EventArgs);

}
#endregion

#region Interfaces
namespace LibCore
{
    /// <summary>
    /// Simple interface which should be extended by all Named objects.
    /// </summary>
    public interface INamed
    {
        String Name
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Interface for defining Work Item Priority.
    /// </summary>
    public interface IHasWorkItemPriority
    {
        WorkItemPriority WorkItemPriority { get; }
    }

}
#endregion

#region Enumerations
namespace LibCore
{
    /// <summary>
    /// Kinds of application settings.
    /// </summary>
    [Flags]
    public enum AppSettingsTypeEnum
    {
        /// <summary>
        /// Flags values; MainAndUser (3) tests true for both Main and User with HasFlag.
        /// </summary>
        Main = 1,
        User = 2,
        MainAndUser = Main | User,
    }

    /// <summary>
    /// Standard enumeration for the amount of work queue / post execute that needs to be performed.
    /// </summary>
    [Flags]
    public enum CallToPostExecute
    {
        /// <summary>
        /// Never is 0, so HasFlag(Never) is always true; compare with == instead.
        /// </summary>
        Never = 0,
        WhenWorkItemCanceled = 1,
        WhenWorkItemNotCanceled = 2,
        /// <summary>
        /// Always = 3, matching both canceled and not-canceled outcomes.
        /// </summary>
        Always = WhenWorkItemCanceled | WhenWorkItemNotCanceled,
    }

    /// <summary>
    /// Color components.
    /// </summary>
    public enum ColorComponentEnum
    {
        /// <summary>
        /// Values start at 0, so they can be used as component indices in R, G, B order.
        /// </summary>
        Red = 0,
        Green = 1,
        Blue = 2,
    }

    /// <summary>
    /// Default units of field strength.
    /// </summary>
    public enum DefaultFieldUnitEnum
    {
        /// <summary>
        /// Numeric values may be persisted; reordering members changes the meaning of stored
        /// values.
        /// </summary>
        dBu = 0,
        dBw = 1,
        dBm = 2,
        uV = 3,
        uVm = 4,
    }

    /// <summary>
    /// Default unit systems.
    /// </summary>
    public enum DefaultUnitEnum
    {
        /// <summary>
        /// Metric is 0, so it is the default value of an unset field.
        /// </summary>
        Metric = 0,
        English = 1,
    }
}
#endregion

#region COM Interfaces
namespace LibCore
{
	/// <summary>
	/// COM interface for allocation and deallocation of memory using CoTaskMemAlloc and CoTaskMemFree function calls.
	/// </summary>
	[ComImportAttribute()]
	[GuidAttribute("00000002-0000-0000-C000-000000000046")]
	[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMalloc
	{
		/// <summary>
		/// Allocate memory.
		/// </summary>
		/// <param name="cb">number of bytes to allocate</param>
		/// <returns>unmanaged pointer to an allocated memory block</returns>
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		IntPtr Alloc([InAttribute()] Int32 cb);

		/// <summary>
		/// Reallocate memory.
		/// </summary>
		/// <param name="pv">input: unmanaged pointer to memory</param>
		/// <param name="cb">input: number of bytes to allocate</param>
		/// <returns>output: unmanaged pointer to an allocated memory block</returns>
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		IntPtr Realloc([InAttribute()] IntPtr pv, [InAttribute()] Int32 cb);

		/// <summary>
		/// Free unmanaged memory.
		/// </summary>
		/// <param name="pv">unmanaged pointer to memory block</param>
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		void Free([InAttribute()] IntPtr pv);

		/// <summary>
		/// Unmanaged call to _msize function.
		/// </summary>
		/// <param name="pv">unmanaged pointer to memory block</param>
		/// <returns>returns the size of the allocated memory block</returns>
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		Int32 GetSize([InAttribute()] IntPtr pv);

		/// <summary>
		/// Unmanaged call that does nothing.
		/// </summary>
		/// <param name="pv">unmanaged pointer to memory block</param>
		/// <returns>returns -1.</returns>
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		Int32 DidAlloc(System.IntPtr pv);

		/// <summary>
		/// Unmanaged call that does nothing.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.PreserveSig)]
		void HeapMinimize();
	}
}
#endregion
