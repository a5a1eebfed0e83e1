using System;
using System.Collections.Generic;
using System.Drawing;

namespace LibCore
{
	/// <summary>
	/// An ordered list of <see cref="ColorLevel"/> with a name, a unit and the color used for NaN
	/// values. ColorTableChanged is raised whenever a level is added or deleted.
	/// </summary>
	[Serializable]
	public class ColorTable : List<ColorLevel>
	{
		private string m_Name = string.Empty;
		private string m_Unit = string.Empty;
		private Color m_NaNColor = Color.Transparent;

		[field: NonSerialized]
		public event EventHandler ColorTableChanged;

		public ColorTable()
		{
		}

		/// <summary>
		/// A copy with copies of every level.
		/// </summary>
		public ColorTable(ColorTable a_ColorTable)
		{
			m_Name = a_ColorTable.m_Name;
			m_Unit = a_ColorTable.m_Unit;
			m_NaNColor = a_ColorTable.m_NaNColor;
			foreach (ColorLevel level in a_ColorTable)
			{
				Add(new ColorLevel(level));
			}
		}

		/// <summary>
		/// A table running by gradient from a_MinColor at a_MinLevel to a_MaxColor at a_MaxLevel.
		/// </summary>
		public static ColorTable CreateColorTable(float a_MinLevel, Color a_MinColor, float a_MaxLevel, Color a_MaxColor)
		{
			ColorTable table = new ColorTable();
			table.AddLevel(new ColorLevel(a_MinLevel, a_MinColor, true));
			table.AddLevel(new ColorLevel(a_MaxLevel, a_MaxColor, true));
			return table;
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public string Unit
		{
			get { return m_Unit; }
			set { m_Unit = value; }
		}

		public Color NaNColor
		{
			get { return m_NaNColor; }
			set
			{
				m_NaNColor = value;
				FireColorTableChanged();
			}
		}

		public int NumLevels
		{
			get { return Count; }
		}

		public void AddLevel(ColorLevel a_ColorLevel)
		{
			Add(a_ColorLevel);
			FireColorTableChanged();
		}

		/// <summary>
		/// Inserts the level at a_Index (appends when a_Index is past the end).
		/// </summary>
		public void AddLevel(ColorLevel a_ColorLevel, int a_Index)
		{
			if (a_Index < 0 || a_Index > Count) a_Index = Count;
			Insert(a_Index, a_ColorLevel);
			FireColorTableChanged();
		}

		public void DeleteLevel(int a_Index)
		{
			if (a_Index < 0 || a_Index >= Count) return;
			RemoveAt(a_Index);
			FireColorTableChanged();
		}

		private void FireColorTableChanged()
		{
			if (ColorTableChanged != null) ColorTableChanged(this, EventArgs.Empty);
		}
	}
}
