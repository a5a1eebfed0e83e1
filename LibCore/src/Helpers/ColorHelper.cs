/*
 * Turns a colour string into a System.Drawing.Color. It accepts hex with a leading # or a list of
 * decimal numbers split on commas or spaces. Any unrecognised form, and any exception, logs an
 * error and yields white instead of throwing.
 */
using System;

namespace LibCore.Helpers
{
	public class ColorHelper
	{
		public static System.Drawing.Color ColorFromString(string a_ColorString)
		{
			try
			{
				a_ColorString = a_ColorString.Trim();
				if (a_ColorString.StartsWith("#"))
				{
					// Each two-digit hex pair is parsed on its own, so every component lands in
					// 0–255.
					if (a_ColorString.Length == 7)//#RRGGBB
					{
						int xr = System.Int32.Parse(a_ColorString.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
						int xg = System.Int32.Parse(a_ColorString.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
						int xb = System.Int32.Parse(a_ColorString.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
						return System.Drawing.Color.FromArgb(xr, xg, xb);
					}
					else if (a_ColorString.Length == 9)//#AARRGGBB
					{
						int xr = System.Int32.Parse(a_ColorString.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
						int xg = System.Int32.Parse(a_ColorString.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
						int xb = System.Int32.Parse(a_ColorString.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
						int xa = System.Int32.Parse(a_ColorString.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);
						return System.Drawing.Color.FromArgb(xr, xg, xb, xa);
					}
					else
					{
						Log.Error("Inavid Color format: " + a_ColorString + ". Use #AARRGGBB or RRGGBB");
						return System.Drawing.Color.White;
					}
				}
				else//A, R, G, B OR R, G, B
				{
					// Commas and spaces both split and empty entries are dropped, so "255, 128, 0"
					// gives three tokens.
					string[] tokens = a_ColorString.Split(new char[] {',', ' '}, StringSplitOptions.RemoveEmptyEntries);
					if (tokens.Length == 3)
					{
						int xr = Convert.ToInt32(tokens[0]);
						int xg = Convert.ToInt32(tokens[1]);
						int xb = Convert.ToInt32(tokens[2]);
						return System.Drawing.Color.FromArgb(xr, xg, xb);
					}
					else if (tokens.Length == 4)
					{
						// With four numbers the first is alpha.
						int xa = Convert.ToInt32(tokens[0]);
						int xr = Convert.ToInt32(tokens[1]);
						int xg = Convert.ToInt32(tokens[2]);
						int xb = Convert.ToInt32(tokens[3]);
						return System.Drawing.Color.FromArgb(xa, xr, xg, xb);
					}
					else
					{
						Log.Error("Inavid Color format: " + a_ColorString + ". Use A,R,G,B or R,G,B");
						return System.Drawing.Color.White;
					}
				}
			}
			catch
			{
				// Reached on a null input (Trim throws), a non-numeric token, or a decimal
				// component outside 0–255, which FromArgb rejects.
				Log.Error("Invalid Color format: " + a_ColorString);
				return System.Drawing.Color.White; 
			}
		}
	}
}
