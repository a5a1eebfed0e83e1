/*
 * Formats distances and signal levels as text in the unit system and field-strength unit chosen
 * process-wide, and parses such text back into dBµ. Two static settings drive every Convert
 * overload and the bare-number case of ConvertTodBu. Changing either setting raises
 * UnitChangedEvent so listeners can redraw values. Field-unit conversions need a frequency; values
 * outside the accepted range fall back to DefaultFrequency, and the overloads without a frequency
 * use it directly.
 */
using System;
using System.Text;
using System.Globalization;

using LibCore.Helpers;
using LibCore.Units;

namespace LibCore
{
	// --------------------------------------------------------
	public static class DefaultUnits
	{
		/// <summary>
		/// Shared by every caller in the process; Metric picks km/m output, any other value picks
		/// miles/feet.
		/// </summary>
		static DefaultUnitEnum m_DefaultUnit = DefaultUnitEnum.Metric;
		static DefaultFieldUnitEnum m_DefaultFieldUnit = DefaultFieldUnitEnum.dBu;

		/// <summary>
		/// Fallback frequency in MHz, used when none is given or the given one is out of range.
		/// </summary>
		public static Megahertz DefaultFrequency = 155;

		// --------------------------------------------------------
		public static event EventHandler UnitChangedEvent;

		/// <summary>
		/// The setter raises UnitChangedEvent on every assignment, even when the value does not
		/// change.
		/// </summary>
		public static DefaultUnitEnum DefaultUnit
		{
			get { return m_DefaultUnit; }
			set 
			{
				m_DefaultUnit = value;
				TriggerUnitChanged();
			}
		}

		public static DefaultFieldUnitEnum DefaultFieldUnit
		{
			get { return m_DefaultFieldUnit; }
			set
			{ 
				m_DefaultFieldUnit = value;
				TriggerUnitChanged();
			}
		}

		// --------------------------------------------------------
		static void TriggerUnitChanged()
		{
			// Handlers receive a null sender and null event args, so they must read the new state
			// from the properties. The null check skips raising when nobody has subscribed.
			if (UnitChangedEvent != null) UnitChangedEvent(null, null);
		}

		// --------------------------------------------------------
		public static string Convert(Kilometer a_Object)
		{
			// NaN marks a missing value and becomes an empty string rather than "NaN km".
			if (double.IsNaN(a_Object.Value))
			{
				return String.Empty;
			}

			if (m_DefaultUnit == DefaultUnitEnum.Metric)
			{
				return a_Object.ToString("0.#### km");
			}

			// Relies on the explicit Kilometer-to-Mile conversion of the unit types; the pattern
			// allows up to four decimal places.
			return ((Mile)a_Object).ToString("0.#### mi");
		}

		public static string Convert(Meter a_Object)
		{
			if (double.IsNaN(a_Object.Value))
			{
				return String.Empty;
			}

			if (m_DefaultUnit == DefaultUnitEnum.Metric)
			{
				return a_Object.ToString("0.### m");
			}

			return ((Foot)a_Object).ToString("0.### ft");

		}

		public static string Convert(dBµ a_Object, Megahertz a_Frequency)
		{
			if (double.IsNaN(a_Object.Value))
			{
				return String.Empty;
			}

			// Accepts 0.1 to 100000 MHz inclusive; for example 0.05 or 0 is replaced by 155.
			if (a_Frequency.Value < 0.1 || a_Frequency.Value > 100000.0)
			{
				a_Frequency = DefaultFrequency;
			}

			// dBµ is the stored form, so the dBu case and any unlisted setting print the value
			// unchanged.
			switch (m_DefaultFieldUnit)
			{
				case DefaultFieldUnitEnum.dBu:
					{
						return a_Object.ToString("0.## dBµ");
					}
				case DefaultFieldUnitEnum.dBm:
					{
						dBm _dBm = dBm.Convert(a_Object, a_Frequency);
						return _dBm.ToString("0.## dBm");
					}
				case DefaultFieldUnitEnum.dBw:
					{
						dBw _dBw = dBw.Convert(a_Object, a_Frequency);
						return _dBw.ToString("0.## dBw");
					}
				case DefaultFieldUnitEnum.uV:
					{
						Microvolt _uV = Microvolt.Convert(a_Object, a_Frequency);
						return _uV.ToString("0.## µV");
					}
				case DefaultFieldUnitEnum.uVm:
					{
						// µV/m is reached through dBm, which is passed to
						// MicrovoltPerMeter.Convert along with the frequency.
						dBm _dBm = dBm.Convert(a_Object, a_Frequency);
						MicrovoltPerMeter _uVm = MicrovoltPerMeter.Convert(_dBm, a_Frequency);
						return _uVm.ToString("0.## µV/m");
					}
				default:
					{
						return a_Object.ToString("0.## dBµ");
					}
			}
		}

		public static string Convert(dBµ a_Object)
		{
			return Convert(a_Object, DefaultFrequency);
		}
	

		public static string Convert(dBw a_Object, Megahertz a_Frequency)
		{
			if (double.IsNaN(a_Object.Value))
			{
				return String.Empty;
			}

			if (a_Frequency.Value < 0.1 || a_Frequency.Value > 100000.0)
			{
				a_Frequency = DefaultFrequency;
			}

			// Only the dBw and dBu settings matter here; dBm, µV and µV/m settings still print
			// dBw.
			switch (m_DefaultFieldUnit)
			{
				case DefaultFieldUnitEnum.dBw:
					{
						return a_Object.ToString("0.## dBw");
					}
				case DefaultFieldUnitEnum.dBu:
					{
						dBµ _dBu = dBµ.Convert(a_Object, a_Frequency);
						return _dBu.ToString("0.## dBµ");
					}
				default:
					{
						return a_Object.ToString("0.## dBw");
					}
			}
		}

		public static string Convert(dBw a_Object)
		{
			return Convert(a_Object, DefaultFrequency);
		}


		public static dBµ ConvertTodBu(
			string a_StringValue,
			Megahertz a_Frequency)
		{
			if (string.IsNullOrEmpty(a_StringValue))
			{
				return double.NaN;
			}

			// Splitting on spaces makes the last token the unit, e.g. "-50 dBm" gives ["-50",
			// "dBm"].
			string[] split = a_StringValue.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

			string units;
			if (split.Length > 1)
			{
				units = split[split.Length - 1];
			}
			else
			{
				// A bare number such as "12.5" is read in the current field unit. Any setting
				// without a case, including dBw, reads it as dBµ.
				switch (m_DefaultFieldUnit)
				{
					case DefaultFieldUnitEnum.dBu:
						units = "dBµ";
						break;
					case DefaultFieldUnitEnum.dBm:
						units = "dBm";
						break;
					case DefaultFieldUnitEnum.uV:
						units = "µV";
						break;
					case DefaultFieldUnitEnum.uVm:
						units = "µV/m";
						break;
					default:
						units = "dBµ";
						break;
				}
			}

			CultureInfo culture = CultureInfo.CurrentCulture;

			// The length check guarantees units[2] exists; the "dB" prefix test ignores case. A
			// lone "dB" fails it and ends in NaN.
			if (units.Length > 2 && units.StartsWith("dB", true, culture))
			{
				// The third character picks the scale: µ (U+00B5) or 'u' is dBµ. The full original
				// string, not just the number, goes to each Parse method.
				if (units[2] == (char)0x00B5 || units[2] == 'u')
				{
					return dBµ.Parse(a_StringValue);
				}
				else if (units[2] == 'm' || units[2] == 'M')
				{
					dBm _dBm = dBm.Parse(a_StringValue);
					return dBµ.Convert(_dBm, a_Frequency);
				}
				else if (units[2] == 'w' || units[2] == 'W')
				{
					// Only the dBw branch catches parse failures and returns NaN; failures in the
					// other branches propagate to the caller.
					try
					{
						dBw _dBw = dBw.Parse(a_StringValue);
						return dBµ.Convert(_dBw, a_Frequency);
					}
					catch
					{
						return double.NaN;
					}
				}
				else
				{
					return dBµ.Parse(a_StringValue);
				}
			}
			else 
			{
				if (units.StartsWith("µV") || units.StartsWith("uV"))
				{
					// Exactly "µV" or "uV" is microvolts. Any longer unit with that prefix, such
					// as "µV/m", is read as microvolts per metre and converted to µV at the given
					// frequency before becoming dBµ.
					if (units.Length == 2)
					{
						Microvolt _uV = Microvolt.Parse(a_StringValue);
						return dBµ.Convert(_uV, a_Frequency);
					}
					else
					{
						MicrovoltPerMeter _uVm = MicrovoltPerMeter.Parse(a_StringValue);
						Microvolt _uV = Microvolt.Convert(_uVm, a_Frequency);
						return dBµ.Convert(_uV, a_Frequency);
					}
				}
				else
				{
					// Units matching no known prefix give NaN.
					return double.NaN;
				}
			}
		}

		public static dBµ ConvertTodBu(string a_StringValue)
		{
			return ConvertTodBu(a_StringValue, DefaultFrequency);
		}

	}

}
