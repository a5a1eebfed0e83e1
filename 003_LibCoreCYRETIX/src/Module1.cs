using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Reflection.Emit;

/// <summary>
/// Each method here has no managed body and is bound to unmanaged code. It returns the address of
/// one native routine, and LibCore_CYRETIX turns that address into a function pointer with a fixed
/// signature. The signature on each side must match the native routine, since nothing checks it at
/// run time.
/// </summary>
internal class Module1
{
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_GetCPUInfo();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_GetLatLonFromBearing();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_GetDistance();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_GetBearing();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_SinCos();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_ATan();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_ATanRatio();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_ASin();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_Abs();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_Sqr();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_Pow();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_NOP();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_GetLinearInterpolationParameters();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	#pragma warning disable 0626
	public static extern unsafe void* GetImpl_CalculateLinearInterpolation();
}
