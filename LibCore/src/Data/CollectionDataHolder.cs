using System;
using System.Collections.Generic;

namespace LibCore.Data
{
	/// <summary>
	/// One entry of a <see cref="Collection"/>: the object with its display name, description and
	/// a bag of named properties kept as text.
	/// </summary>
	[Serializable]
	public class CollectionDataHolder
	{
		private object m_Object;
		private string m_Name;
		private string m_Description;
		private Dictionary<string, string> m_Properties = new Dictionary<string, string>();

		public CollectionDataHolder()
		{
		}

		public CollectionDataHolder(object a_Object, string a_Name, string a_Description)
		{
			m_Object = a_Object;
			m_Name = a_Name;
			m_Description = a_Description;
		}

		public object Object
		{
			get { return m_Object; }
			set { m_Object = value; }
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public string Description
		{
			get { return m_Description; }
			set { m_Description = value; }
		}

		public void SetProperty(string a_Name, string a_Value)
		{
			m_Properties[a_Name] = a_Value;
		}

		public void SetProperty(string a_Name, bool a_Value)
		{
			m_Properties[a_Name] = a_Value.ToString();
		}

		/// <summary>
		/// Sets every "Name=Value" pair of a ';' separated list ("NestedCollection=true; Expanded=false").
		/// </summary>
		public void SetProperties(string a_Properties)
		{
			if (string.IsNullOrEmpty(a_Properties)) return;
			foreach (string pair in a_Properties.Split(';'))
			{
				int i = pair.IndexOf('=');
				if (i > 0) SetProperty(pair.Substring(0, i).Trim(), pair.Substring(i + 1).Trim());
			}
		}

		/// <summary>
		/// The property text; null when it is not set.
		/// </summary>
		public string GetProperty_String(string a_Name)
		{
			string value;
			return m_Properties.TryGetValue(a_Name, out value) ? value : null;
		}

		public bool GetProperty_Bool(string a_Name, bool a_DefaultValue)
		{
			bool value;
			return bool.TryParse(GetProperty_String(a_Name), out value) ? value : a_DefaultValue;
		}
	}
}
