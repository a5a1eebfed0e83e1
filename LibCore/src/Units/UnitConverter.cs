/*
 * Type converter for unit values. Strings are turned into the unit type given to the constructor
 * by calling a parse method on that type through reflection. Every other case goes to the base
 * TypeConverter. ConvertFrom never throws; if no value can be produced, the result is null.
 */
using System;
using System.ComponentModel;


namespace LibCore.Units {
	//-------------------------------------------------------------------
	//	U n i t C o n v e r t e r
	//-------------------------------------------------------------------
	[Serializable]
	public class UnitConverter : TypeConverter {
		
		protected Type m_UnitType;

		//-------------------------------------------------------------------
		public UnitConverter(Type a_UnitType) {
			m_UnitType = a_UnitType;
		}

		//-------------------------------------------------------------------
		public override bool CanConvertFrom(ITypeDescriptorContext a_Context, Type a_SourceType) {
			if (a_SourceType == typeof(string))
				return true;

			return base.CanConvertFrom(a_Context, a_SourceType);
		}

		//-------------------------------------------------------------------
		public override object ConvertFrom(ITypeDescriptorContext a_Context, System.Globalization.CultureInfo a_Culture, object a_Value) {
			if (a_Value is string) {
				try {
					if (m_UnitType == null)
						throw new NullReferenceException("Unit type to convert to is null.");

					object[] xInvokeParameters ={ a_Value };
					Type[] xInvokeParameter_Types ={ typeof(string) };
					// Looks up a public method whose name is held in the string table and that
					// takes exactly one string; if none is found, control leaves this block and
					// uses the base conversion.
					System.Reflection.MethodInfo xParseMethodInfo = m_UnitType.GetMethod(UnitStrings.Table[(int)UnitStringTableIndex.ParseMethodName], xInvokeParameter_Types);
					if (xParseMethodInfo != null) {
						// Invoked with a null target, so the method must be static; any exception
						// it raises is caught below and also falls back to the base conversion.
						object xParsedUnit = xParseMethodInfo.Invoke(null, xInvokeParameters);
						return xParsedUnit;
					}//else fall back to normal conversion
				}
				catch {
					/*Fall back to normal conversion*/
				}
			}

			object xRet;
			try {
				// Base failures are swallowed, so callers get null rather than an exception for
				// input that cannot be converted.
				xRet = base.ConvertFrom(a_Context, a_Culture, a_Value);
			}
			catch {
				xRet = null; //Failed to convert
			}
			return xRet;
		}

		//-------------------------------------------------------------------
		public override bool CanConvertTo(ITypeDescriptorContext a_Context, Type a_DestinationType) {
			// String is always reported as a supported target type.
			if (a_DestinationType == typeof(string))
				return true;

			return base.CanConvertTo(a_Context, a_DestinationType);
		}

		//-------------------------------------------------------------------
		public override object ConvertTo(ITypeDescriptorContext a_Context, System.Globalization.CultureInfo a_Culture,
																						 object a_Value, Type a_DestinationType) {
			if (a_DestinationType == typeof(string)) {
				a_Value.ToString(); //Will use ToString() from IToString
			}

			// The base class produces the result for every destination type, string included.
			return base.ConvertTo(a_Context, a_Culture, a_Value, a_DestinationType);
		}

	}//end of class UnitConverter
}
