using System;
using System.Drawing;

namespace LibRadioEngineering
{
	/// <summary>
	/// Provides helper functions and utilities for dealing with Colors specific to radio engineering tasks.
	/// </summary>
	public class RadioColors
	{
		private static Color[] m_RadioColors = new Color[]{	Color.FromArgb(0,204,255),
															Color.FromArgb(255,255,0),
															Color.FromArgb(255,0,102),
															Color.FromArgb(255,153,153),
															Color.FromArgb(153,102,153),
															Color.FromArgb(255,204,204),
															Color.FromArgb(204,102,153),
															Color.FromArgb(255,102,102),
															Color.FromArgb(253,173,87),
															Color.FromArgb(153,204,51),
															Color.FromArgb(214,85,85),
															Color.FromArgb(192,93,0),
															Color.FromArgb(153,255,153),
															Color.FromArgb(171,186,10),
															Color.FromArgb(219,224,106),
															Color.FromArgb(186,196,6),
															Color.FromArgb(17,156,17),
															Color.FromArgb(31,181,59),
															Color.FromArgb(0,102,51),
															Color.FromArgb(204,255,102),
															Color.FromArgb(255,204,153),
															Color.FromArgb(255,222,188),
															Color.FromArgb(127,127,127),
															Color.FromArgb(174,175,171),
															Color.FromArgb(171,173,117),
															Color.FromArgb(141,127,113),
															Color.FromArgb(194,168,117),
															Color.FromArgb(221,213,155),
															Color.FromArgb(153,153,102),
															Color.FromArgb(204,204,51),
															Color.FromArgb(166,168,22),
															Color.FromArgb(153,255,255) };
		private static uint m_SequentialColorIndex = 0;

		private static readonly Object m_LockObject = new Object();

		/// <summary>
		/// Returns a known color from a static list.
		/// </summary>
		/// <param name="index">Index of the color to be retrieved. It will be interpreted modulo the length of the list.</param>
		/// <returns>Color object that contains a color from a filtered list of colors.</returns>
		public static Color GetColor(uint index)
		{
			// Wrapping by the palette length means any index is valid, so a counter can grow
			// without bound. With 32 colours, index 33 gives the second entry.
			index = index % (uint)m_RadioColors.Length;
			return m_RadioColors[index];
		}

		public static Color RandomColor()
		{
			// A new Random is seeded from the clock on each call, so calls made close together can
			// return the same colour.
			Random randomNumber = new Random();
			// Next(n) returns 0 to n-1, so with Length-1 as the bound the last palette entry is
			// never picked.
			int index = randomNumber.Next(m_RadioColors.Length-1);
			return m_RadioColors[index];
		}

		/// <summary>
		/// Returns next color from a static list. Calling this method multiple times
		/// in succession will return sequencial colors.
		/// </summary>
		public static Color GetSequentialColor()
		{
			Color currentColor;
			// The lock keeps the read-and-increment of the shared counter atomic, so concurrent
			// callers get distinct positions in the sequence.
			lock (m_LockObject)
			{
				// The uint counter wraps to zero after its maximum, and the modulo keeps that wrap
				// harmless.
				currentColor = GetColor(m_SequentialColorIndex++);
			}
			return currentColor;
		}
	}
}
