/*
 * Holds the matrix resolution setting as a string such as "Auto", "High", "Low" or a number with
 * units. SetResolutionString normalises it, and GetResolution hands it to an area extent, which
 * turns it into seconds. A shared default string is read from app settings and cached in a static
 * field. The copy constructor and Clone copy the string.
 */
using System;
using LibCore;
using LibCore.Units;
using System.ComponentModel;

namespace LibPropagation {
	[Serializable]
	[TypeConverter(typeof(PropertyGridSorter))]
	public class PropagationMatrixResolution : ICloneable {
		/// <summary>
		/// The parameterless constructor replaces this value with DefaultResolutionString. Blank
		/// input to the string constructor leaves it at 30 seconds.
		/// </summary>
		string m_ResolutionString = "30 \"";
		
		public const string c_ResolutionString_Auto = "Auto";
		public const string c_ResolutionString_Hi = "High";
		public const string c_ResolutionString_Lo = "Low";
		public const string c_ResolutionString_30 = "30 \"";
		
		/// <summary>
		/// The same key is used for loading and saving, so a saved default is what the next load
		/// returns.
		/// </summary>
		public const string c_AppSettings_DefaultMatrixResolution = "DefaultMatrixProperties.DefaultMatrixResolution";
		
		public string ResolutionString { get { return m_ResolutionString; } set { SetResolutionString(value); } }

		private static string m_DefaultResolutionString;
		/// <summary>
		/// Loaded lazily from local app settings and cached in a static field. An empty cached
		/// value triggers another load.
		/// </summary>
		public static string DefaultResolutionString { 
			get {
				if (String.IsNullOrEmpty(m_DefaultResolutionString)) {
					LoadDefaultResolutionString();
				}
				return m_DefaultResolutionString;
			} 
			// The setter stores the value without the checks in SetResolutionString. Saving an
			// empty string makes the next read reload from settings.
			set { SaveDefaultResolutionString(value); } 
		}

		public PropagationMatrixResolution() { 
			// The default is assigned directly rather than through SetResolutionString, so it is
			// not normalised.
			m_ResolutionString = DefaultResolutionString;
		}
		public PropagationMatrixResolution(string a_ResolutionString) { SetResolutionString(a_ResolutionString); }
		public PropagationMatrixResolution(PropagationMatrixResolution rhs) {
			m_ResolutionString = rhs.m_ResolutionString;
		}

		public object Clone() {
			return new PropagationMatrixResolution(this);
		}

		/// <summary>
		/// Keeps accepted forms as typed, trimmed. Anything else becomes 30 seconds. Blank input
		/// leaves the value unchanged; null throws on Trim.
		/// </summary>
		private void SetResolutionString(string a_ResolutionString) {
			string _ResolutionString = a_ResolutionString.Trim();
			if (String.IsNullOrEmpty(_ResolutionString)) return;
			// StartsWith is case-sensitive: "Auto 5" is kept, while "auto" has no leading digit
			// and becomes 30 seconds.
			if (_ResolutionString.StartsWith(c_ResolutionString_Auto)) { m_ResolutionString = _ResolutionString; return ; } 
			if (_ResolutionString.StartsWith(c_ResolutionString_Hi)) { m_ResolutionString = _ResolutionString; return; }
			if (_ResolutionString.StartsWith(c_ResolutionString_Lo)) { m_ResolutionString = _ResolutionString; return; }			
			// Any leading digit is accepted, e.g. "15 \"". Whether the units make sense is left to
			// CalculateMatrixResolution.
			if (Char.IsDigit(_ResolutionString[0])) { m_ResolutionString = _ResolutionString; return; }
			m_ResolutionString = c_ResolutionString_30;
		}

		/// <summary>
		/// A null extent is logged and gives 30 seconds.
		/// </summary>
		public Second GetResolution(IPropagationAreaExtent a_AreaExtent) {
			if (a_AreaExtent == null) {
				Log.Error("Invalid AreaExtent while calling GetResolution(IPropagationAreaExtent a_AreaExtent)");
				return 30;
			}
			return a_AreaExtent.CalculateMatrixResolution(m_ResolutionString);
		}
		
		public override string ToString() { return ResolutionString; }
		
		private static void LoadDefaultResolutionString() {
			m_DefaultResolutionString = AppSettings.Get(c_AppSettings_DefaultMatrixResolution, c_ResolutionString_30);
			// A stored empty value falls back to 30 seconds, so the getter never returns an empty
			// default after a load.
			if (String.IsNullOrEmpty(m_DefaultResolutionString)) { m_DefaultResolutionString = c_ResolutionString_30; }
		}
		private static void SaveDefaultResolutionString(string a_DefaultResolutionString) {
			AppSettings.Set(AppSettingsTypeEnum.User, c_AppSettings_DefaultMatrixResolution, a_DefaultResolutionString);
			// The cache is updated only after the settings write, so the next read uses this value
			// without reloading.
			m_DefaultResolutionString = a_DefaultResolutionString;
		}
	}
}
