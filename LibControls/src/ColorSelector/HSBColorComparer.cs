/*
 * Compares colours by converting both to HSBColor on every call, ordering by hue, then saturation,
 * then brightness; 0 means all three match.
 */
using System.Collections.Generic;
using System.Drawing;
using LibCore;

namespace LibControls.ColorSelector
{
	/// <summary>
	/// Orders colours by hue, then saturation, then brightness.
	/// </summary>
	public class HSBColorComparer : IComparer<Color>
	{
		public int Compare(Color a_Left, Color a_Right)
		{
			HSBColor left = new HSBColor(a_Left);
			HSBColor right = new HSBColor(a_Right);
			int result = left.Hue.CompareTo(right.Hue);
			if (result == 0)
				result = left.Saturation.CompareTo(right.Saturation);
			if (result == 0)
				result = left.Brightness.CompareTo(right.Brightness);
			return result;
		}
	}
}
