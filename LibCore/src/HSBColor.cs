/*
 * Holds a color as integer hue, saturation and brightness, and converts to and from
 * System.Drawing.Color with the usual HSV sector formulas. Equality, hashing and text output all
 * use the three integer fields.
 */
using System;
using System.Drawing;

namespace LibCore {
	public struct HSBColor {
		public Int32 Hue;
		public Int32 Saturation;
		public Int32 Brightness;

		/// <summary>
		/// Clamps hue to 0..360 and the other two to 0..100, so a hue of 400 is stored as 360. The
		/// public fields can still be set outside these ranges later.
		/// </summary>
		public HSBColor(Int32 a_Hue, Int32 a_Saturation, Int32 a_Brighness) {
			if (a_Hue < 0) {
				a_Hue = 0;
			}
			if (a_Hue > 360) {
				a_Hue = 360;
			}

			if (a_Saturation < 0) {
				a_Saturation = 0;
			}
			if (a_Saturation > 100) {
				a_Saturation = 100;
			}

			if (a_Brighness < 0) {
				a_Brighness = 0;
			}
			if (a_Brighness > 100) {
				a_Brighness = 100;
			}

			this.Hue = a_Hue;
			this.Saturation = a_Saturation;
			this.Brightness = a_Brighness;
		}

		/// <summary>
		/// A struct must assign all its fields before calling an instance method such as FromColor.
		/// </summary>
		public HSBColor(System.Drawing.Color a_RGBColor) {
			this.Hue = 0;
			this.Saturation = 0;
			this.Brightness = 0;
			this.FromColor(a_RGBColor);
		}

		/// <summary>
		/// Brightness is the largest channel and saturation is delta divided by that largest
		/// channel. Hue comes from the sector of the largest channel. Results are truncated, not
		/// rounded.
		/// </summary>
		public void FromColor(System.Drawing.Color a_RGBColor) {
			Double l_Cmax, l_Cmin, l_Delta;

			Double l_R = (Double)a_RGBColor.R / 255.0;
			Double l_G = (Double)a_RGBColor.G / 255.0;
			Double l_B = (Double)a_RGBColor.B / 255.0;

			l_Cmin = System.Math.Min(System.Math.Min(l_R, l_G), l_B);
			l_Cmax = System.Math.Max(System.Math.Max(l_R, l_G), l_B);

			Double l_Hue, l_Saturation;

			Double l_Brightness = l_Cmax;
			l_Delta = l_Cmax - l_Cmin;

			// For grey or black, hue is undefined, so it is set to 0.
			if (l_Cmax == 0.0 || l_Delta == 0.0) {
				l_Saturation = 0.0;
				l_Hue = 0.0;
			} else {
				l_Saturation = l_Delta / l_Cmax;

				if (l_R == l_Cmax) {
					l_Hue = (l_G - l_B) / l_Delta;
				} else if (l_G == l_Cmax) {
					l_Hue = 2.0 + (l_B - l_R) / l_Delta;
				} else {
					l_Hue = 4.0 + (l_R - l_G) / l_Delta;
				}
			}

			l_Hue *= 60.0;
			// Take (255,0,128): red is largest, so the hue is (0-0.502)*60, about -30.1. Adding
			// 360 gives about 329.9, which is stored as 329.
			if (l_Hue < 0.0) {
				l_Hue += 360.0;
			}

			Hue = (Int32)(l_Hue);
			Saturation = (Int32)(l_Saturation * 100.0);
			Brightness = (Int32)(l_Brightness * 100.0);
		}

		public System.Drawing.Color ToColor() {
			Double l_R = 0.0;
			Double l_G = 0.0;
			Double l_B = 0.0;

			// A hue of 360 wraps to 0, which keeps the sector index within 0..5.
			Double l_Hue = this.Hue % 360;

			Double l_Saturation = this.Saturation / 100.0;

			Double l_Brightness = this.Brightness / 100.0;

			if (l_Saturation == 0) {
				l_R = l_Brightness;
				l_G = l_Brightness;
				l_B = l_Brightness;
			} else {
				Double l_H = l_Hue / 60.0;
				Int32 l_I = (Int32)Math.Floor(l_H);
				Double l_F = l_H - l_I;

				Double l_P = l_Brightness * (1 - l_Saturation);
				Double l_Q = l_Brightness * (1 - l_Saturation * l_F);
				Double l_T = l_Brightness * (1 - l_Saturation * (1 - l_F));

				switch (l_I) {
					case 0:
						l_R = l_Brightness;
						l_G = l_T;
						l_B = l_P;
						break;
					case 1:
						l_R = l_Q;
						l_G = l_Brightness;
						l_B = l_P;
						break;
					case 2:
						l_R = l_P;
						l_G = l_Brightness;
						l_B = l_T;
						break;
					case 3:
						l_R = l_P;
						l_G = l_Q;
						l_B = l_Brightness;
						break;
					case 4:
						l_R = l_T;
						l_G = l_P;
						l_B = l_Brightness;
						break;
					case 5:
						l_R = l_Brightness;
						l_G = l_P;
						l_B = l_Q;
						break;
				}
			}

			// FromArgb with three arguments gives an opaque color. Each channel is truncated when
			// it is scaled to 0..255.
			return (System.Drawing.Color.FromArgb((Int32)(l_R * 255.0), (Int32)(l_G * 255.0), (Int32)(l_B * 255.0)));
		}

		// Overloaded operators
		public static bool operator ==(HSBColor lhs, HSBColor rhs) {
			return (lhs.Hue == rhs.Hue
				&& lhs.Saturation == rhs.Saturation
				&& lhs.Brightness == rhs.Brightness);
		}

		public static bool operator !=(HSBColor lhs, HSBColor rhs) {
			return !(lhs == rhs);
		}
		// Do not forget to also override Equals and GetHashCode
		// because you should if you override ==
		public override Boolean Equals(Object obj) {
			return obj is HSBColor && this == (HSBColor)obj;
		}
		public override Int32 GetHashCode() {
			// A hue above 255 spills into the saturation bits. Equal colors still produce equal
			// hashes.
			Int32 l_CompressedHSB = Hue + (Saturation << 8) + (Brightness << 16);
			return (l_CompressedHSB.GetHashCode());
		}

		public override String ToString() {
			return String.Format("({0}, {1}, {2})", this.Hue, this.Saturation, this.Brightness);
		}
	}
}
