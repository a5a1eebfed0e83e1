/*
 * Holds an optional GDI+ Graphics object and releases it through the dispose pattern, where
 * Dispose and the finalizer share one private routine guarded by a disposed flag.
 */
#pragma warning disable 1591
namespace LibCore.Graphics
{
	using System;
	using System.Drawing;
	public sealed class CompatibleGraphics : IDisposable
	{
		private Graphics m_Graphics;
		public Graphics Graphics
		{
			get
			{
				return m_Graphics;
			}
		}

		private IntPtr m_HDC = System.IntPtr.Zero;

		/// <summary>
		/// Default constructor for the CompatibleGraphics class.
		/// </summary>
		public CompatibleGraphics()
		{
			if(m_HDC != System.IntPtr.Zero)
				m_Graphics = Graphics.FromHdc(m_HDC);
			else
				m_Graphics = null;
		}
		/// <summary>
		/// Default deconstructor of the CompatibleGraphics class.
		/// </summary>
		~CompatibleGraphics()
		{
			Dispose(false);
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		bool m_Disposed;
		/// <summary>
		/// Only an explicit Dispose call (a_Disposing true) touches m_Graphics, because during
		/// finalization that managed object may already be finalized.
		/// </summary>
		private void Dispose(bool a_Disposing)
		{
			if(!m_Disposed)
			{
				if(a_Disposing)
				{
					if(m_Graphics != null)
						m_Graphics.Dispose();
					m_Graphics = null;
				}
			}
			// Set on both paths, so later calls do nothing further.
			m_Disposed = true;
		}
	}
}
