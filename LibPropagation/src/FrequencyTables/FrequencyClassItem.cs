/*
 * Parses a "code--name" string into a class code and name and carries a selection flag for it.
 */
using System;

namespace LibPropagation.FrequencyTables {
	public class FrequencyClassItem {
		private bool m_Selected = false;
		private string m_ClassCode = String.Empty;
		private string m_ClassName = String.Empty;

		#region Properies
		public bool Selected { get { return m_Selected; } set { m_Selected = value; } }
		public string ClassCode { get { return m_ClassCode; } set { m_ClassCode = value; } }
		public string ClassName { get { return m_ClassName; } set { m_ClassName = value; } }
		#endregion

		public FrequencyClassItem(string a_String) {
			if (String.IsNullOrEmpty(a_String)) {
				return;
			}
			// Splitting "AB--Name" gives code AB and name Name; empty input, or any number of
			// parts other than two, leaves both fields empty.
			string[] _values = a_String.Split(new string[] { "--" }, StringSplitOptions.None);
			if (_values == null || _values.Length != 2) {
				return;
			}

			m_ClassCode = _values[0];
			m_ClassName = _values[1];
		}
	}
}
