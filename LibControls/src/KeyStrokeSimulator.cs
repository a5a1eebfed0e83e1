/*
 * Builds SendKeys strings from Keys values and sends them with SendWait. HoldKey and ReleaseKey
 * only keep a static list of modifier symbols: ^ for Control, + for Shift and % for Alt. PressKey
 * puts the held symbols in front of the key text, while PressChar ignores them. The list is shared
 * by every caller in the process.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// Sends key strokes to the focused control (through SendKeys). Held modifier keys
	/// (Control, Shift, Alt) apply to the keys pressed until they are released.
	/// </summary>
	public static class KeyStrokeSimulator
	{
		public static void HoldKey(Keys a_Key)
		{
			string modifier = GetModifier(a_Key);
			// Non-modifier keys are ignored. Left, right and generic variants of a modifier map to
			// one symbol, so holding both Control keys stores ^ once and releasing either removes
			// it.
			if (modifier != null && !m_HeldModifiers.Contains(modifier))
				m_HeldModifiers.Add(modifier);
		}
		//-------------------------------------------------------------------------------------------------------------
		public static void ReleaseKey(Keys a_Key)
		{
			string modifier = GetModifier(a_Key);
			if (modifier != null)
				m_HeldModifiers.Remove(modifier);
		}
		//-------------------------------------------------------------------------------------------------------------
		public static void PressKey(Keys a_Key)
		{
			// Example: with Control and Shift held in that order, Keys.A sends "^+a". Keys with no
			// text mapping send nothing.
			string keyText = GetKeyText(a_Key, false);
			if (keyText != null)
				SendKeys.SendWait(string.Concat(m_HeldModifiers) + keyText);
		}
		//-------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Types the character of the key, upper case when a_Shift is set.
		/// </summary>
		public static void PressChar(Keys a_Key, bool a_Shift)
		{
			// Only letters react to a_Shift; digits and other keys send the same text either way.
			string keyText = GetKeyText(a_Key, a_Shift);
			if (keyText != null)
				SendKeys.SendWait(keyText);
		}
		//-------------------------------------------------------------------------------------------------------------
		private static string GetModifier(Keys a_Key)
		{
			switch (a_Key & Keys.KeyCode)
			{
				case Keys.ControlKey: case Keys.LControlKey: case Keys.RControlKey: return "^";
				case Keys.ShiftKey: case Keys.LShiftKey: case Keys.RShiftKey: return "+";
				case Keys.Menu: case Keys.LMenu: case Keys.RMenu: return "%";
			}
			return null;
		}
		//-------------------------------------------------------------------------------------------------------------
		private static string GetKeyText(Keys a_Key, bool a_Shift)
		{
			// Masking with KeyCode drops modifier bits, so Keys.A | Keys.Shift maps to "a", not
			// "A".
			Keys key = a_Key & Keys.KeyCode;
			if (key >= Keys.A && key <= Keys.Z)
			{
				char letter = (char)('a' + (key - Keys.A));
				return (a_Shift ? char.ToUpper(letter) : letter).ToString();
			}
			if (key >= Keys.D0 && key <= Keys.D9)
				return ((char)('0' + (key - Keys.D0))).ToString();
			// Keypad digits send the same character as the top-row digits.
			if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
				return ((char)('0' + (key - Keys.NumPad0))).ToString();
			// Example: F5 is 4 past F1, giving "{F5}".
			if (key >= Keys.F1 && key <= Keys.F12)
				return "{F" + (1 + (key - Keys.F1)) + "}";
			switch (key)
			{
				case Keys.Space: return " ";
				case Keys.Enter: return "{ENTER}";
				case Keys.Tab: return "{TAB}";
				case Keys.Back: return "{BACKSPACE}";
				case Keys.Delete: return "{DELETE}";
				case Keys.Insert: return "{INSERT}";
				case Keys.Escape: return "{ESC}";
				case Keys.Home: return "{HOME}";
				case Keys.End: return "{END}";
				case Keys.PageUp: return "{PGUP}";
				case Keys.PageDown: return "{PGDN}";
				case Keys.Left: return "{LEFT}";
				case Keys.Right: return "{RIGHT}";
				case Keys.Up: return "{UP}";
				case Keys.Down: return "{DOWN}";
				case Keys.OemPeriod: case Keys.Decimal: return ".";
				case Keys.Oemcomma: return ",";
				case Keys.OemMinus: case Keys.Subtract: return "-";
				// + is the SendKeys symbol for Shift, so it is sent in braces to mean the
				// character itself.
				case Keys.Oemplus: case Keys.Add: return "{+}";
				case Keys.Multiply: return "*";
				case Keys.Divide: return "/";
			}
			return null;
		}
		//-------------------------------------------------------------------------------------------------------------
		private static List<string> m_HeldModifiers = new List<string>();
	}
	//##################################################################################################################
}
