using System;
using System.Collections.Generic;

namespace LibCore.Grid
{
	/// <summary>
	/// The selector flags of each grid row; entry n belongs to data row n.
	/// </summary>
	[Serializable]
	public class SelectorList
	{
		private readonly List<SelectorLevelEnum> m_Selectors;

		public SelectorList(int a_Count)
		{
			m_Selectors = new List<SelectorLevelEnum>(a_Count);
			SynchronyzeCount(a_Count);
		}

		public int Count
		{
			get { return m_Selectors.Count; }
		}

		public void Clear()
		{
			m_Selectors.Clear();
		}

		/// <summary>
		/// Grows (with unselected rows) or shrinks the list to a_Count rows; remaining rows keep their flags.
		/// </summary>
		public void SynchronyzeCount(int a_Count)
		{
			if (m_Selectors.Count > a_Count) m_Selectors.RemoveRange(a_Count, m_Selectors.Count - a_Count);
			while (m_Selectors.Count < a_Count) m_Selectors.Add(SelectorLevelEnum.None);
		}

		/// <summary>
		/// False for a row outside the list.
		/// </summary>
		public bool GetSelectorFlag(int a_Index, SelectorLevelEnum a_SelectorLevel)
		{
			if (a_Index < 0 || a_Index >= m_Selectors.Count) return false;
			return (m_Selectors[a_Index] & a_SelectorLevel) != 0;
		}

		public void SetSelectorFlag(bool a_IsOn, int a_Index, SelectorLevelEnum a_SelectorLevel)
		{
			if (a_Index < 0 || a_Index >= m_Selectors.Count) return;
			m_Selectors[a_Index] = a_IsOn ? (m_Selectors[a_Index] | a_SelectorLevel) : (m_Selectors[a_Index] & ~a_SelectorLevel);
		}
	}
}
