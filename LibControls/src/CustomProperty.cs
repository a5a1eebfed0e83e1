/*
 * Wraps a name and a value so they can appear as a property in a property grid without a class
 * that declares them. CustomPropertyDescriptor reads and writes the wrapped CustomProperty
 * directly and ignores the component the grid passes, so one descriptor always stands for one
 * CustomProperty instance. The name is fixed at construction; only the value can change.
 */
using System;
using System.ComponentModel;

namespace LibControls
{
	//##################################################################################################################
	/// <summary>
	/// A property added to a property grid at run time: a name and a value; CustomPropertyDescriptor
	/// shows it in the grid (UICustomEventEditor passes that descriptor to its delegate).
	/// </summary>
	public class CustomProperty
	{
		public CustomProperty(string a_Name, object a_Value)
		{
			m_Name = a_Name;
			m_Value = a_Value;
		}
		//-------------------------------------------------------------------------------------------------------------
		public string Name
		{
			get { return m_Name; }
		}
		//-------------------------------------------------------------------------------------------------------------
		public object Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
		//-------------------------------------------------------------------------------------------------------------
		private string m_Name;
		private object m_Value;

		//##############################################################################################################
		public class CustomPropertyDescriptor : PropertyDescriptor
		{
			/// <summary>
			/// The descriptor's name is taken from the CustomProperty once, at construction.
			/// </summary>
			public CustomPropertyDescriptor(CustomProperty a_CustomProperty, Attribute[] a_Attributes)
				: base(a_CustomProperty.Name, a_Attributes)
			{
				m_CustomProperty = a_CustomProperty;
			}
			//---------------------------------------------------------------------------------------------------------
			public CustomProperty CustomProperty
			{
				get { return m_CustomProperty; }
			}
			//---------------------------------------------------------------------------------------------------------
			public override Type ComponentType
			{
				get { return typeof(CustomProperty); }
			}
			//---------------------------------------------------------------------------------------------------------
			public override bool IsReadOnly
			{
				// Read-only only when ReadOnlyAttribute.Yes was among the attributes given to the
				// constructor; otherwise the grid may write through SetValue.
				get { return Attributes.Contains(ReadOnlyAttribute.Yes); }
			}
			//---------------------------------------------------------------------------------------------------------
			public override Type PropertyType
			{
				// Taken from the current value's runtime type, so it can change when the value is
				// replaced; a null value reports object.
				get { return m_CustomProperty.Value != null ? m_CustomProperty.Value.GetType() : typeof(object); }
			}
			//---------------------------------------------------------------------------------------------------------
			public override bool CanResetValue(object component) { return false; }
			/// <summary>
			/// component is ignored: the value always comes from the wrapped CustomProperty.
			/// </summary>
			public override object GetValue(object component) { return m_CustomProperty.Value; }
			/// <summary>
			/// Reset does nothing and CanResetValue is false; ShouldSerializeValue is always false
			/// as well, so the value is never reported as needing serialization.
			/// </summary>
			public override void ResetValue(object component) { }
			/// <summary>
			/// After the value is stored, OnValueChanged notifies whatever subscribed to this
			/// descriptor's value changes for that component.
			/// </summary>
			public override void SetValue(object component, object value) { m_CustomProperty.Value = value; OnValueChanged(component, EventArgs.Empty); }
			public override bool ShouldSerializeValue(object component) { return false; }
			//---------------------------------------------------------------------------------------------------------
			private CustomProperty m_CustomProperty;
		}
		//##############################################################################################################
	}
	//##################################################################################################################
}
