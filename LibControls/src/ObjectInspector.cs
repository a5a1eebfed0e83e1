using System.Drawing;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// The program's object inspector: a property grid control (PropertyGridPlusControl) with a
	/// title band. Instance is the one in the Object Inspector window.
	/// </summary>
	public class ObjectInspector : PropertyGridPlusControl
	{
		/// <summary>
		/// The inspector shown in the Object Inspector window (ObjectInspectorForm).
		/// </summary>
		public new static ObjectInspector Instance
		{
			get { return ObjectInspectorForm.Instance.Inspector; }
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
	}
	//##################################################################################################################
}
