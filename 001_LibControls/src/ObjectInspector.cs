using System.Drawing;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// The program's object inspector: a property grid control (PropertyGridPlusControl) with a
	/// title band. The first one created (or one made on demand) is Instance.
	/// </summary>
	public class ObjectInspector : PropertyGridPlusControl
	{
		public ObjectInspector()
		{
			if (m_Instance == null)
				m_Instance = this;
		}
		//-------------------------------------------------------------------------------------------------------------
		public new static ObjectInspector Instance
		{
			get
			{
				if (m_Instance == null || m_Instance.IsDisposed)
				{
					m_Instance = null;
					new ObjectInspector();
				}
				return m_Instance;
			}
		}
		//-------------------------------------------------------------------------------------------------------------
		public void ShowObjectInGenericInspector(object a_Object, string a_ObjectDescription, int a_ImageIndex, Color a_BackColor1, Color a_BackColor2, string a_HelpRef)
		{
			IntroduceObject(a_Object, a_ObjectDescription, a_ImageIndex, a_BackColor1, a_BackColor2, a_HelpRef);
		}
		//-------------------------------------------------------------------------------------------------------------
		public void ClearActiveObject()
		{
			Clear();
		}
		//-------------------------------------------------------------------------------------------------------------
		private static ObjectInspector m_Instance;
	}
	//##################################################################################################################
}
