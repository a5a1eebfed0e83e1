using System;
using System.IO;
using System.Runtime.InteropServices;

namespace LibCore.Helpers
{
	/// <summary>
	/// Reads and writes structures as their marshalled bytes (the layout their StructLayout gives).
	/// </summary>
	public static class BinaryFileHelper
	{
		/// <summary>
		/// Reads one a_Structure from the current position; a_Structure is left as it was when the stream ends first.
		/// </summary>
		public static void ReadStructure<T>(Stream a_Stream, ref T a_Structure) where T : struct
		{
			byte[] buffer = new byte[Marshal.SizeOf(typeof(T))];
			int read = 0;
			while (read < buffer.Length)
			{
				int count = a_Stream.Read(buffer, read, buffer.Length - read);
				if (count <= 0) return;
				read += count;
			}
			GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			try
			{
				a_Structure = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
			}
			finally
			{
				handle.Free();
			}
		}

		/// <summary>
		/// Writes a_Structure at the current position.
		/// </summary>
		public static void WriteStructure<T>(Stream a_Stream, T a_Structure) where T : struct
		{
			byte[] buffer = new byte[Marshal.SizeOf(typeof(T))];
			GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			try
			{
				Marshal.StructureToPtr(a_Structure, handle.AddrOfPinnedObject(), false);
			}
			finally
			{
				handle.Free();
			}
			a_Stream.Write(buffer, 0, buffer.Length);
		}
	}
}
