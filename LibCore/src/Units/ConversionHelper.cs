/*
 * Converts a value to another type through reflection, by finding a user-defined conversion
 * operator declared on either the target type or the source type. It also tests whether a string
 * is blank. ToType gathers the public methods of both types and calls the first implicit or
 * explicit operator whose signature matches exactly. The class holds no state and cannot be
 * instantiated.
 */
using System;

using System.Reflection;

namespace LibCore.Units
{
    /// <summary>
    /// Helper type that does conversions to/from various types that don't
    /// have built in XXX.Parse methods.  Includes support for user-defined
    /// conversion functions.
    /// </summary>
    internal sealed class ConversionHelper
    {
        /// <summary>
        /// Convert an object from one type to another if there is a
        /// conversion operator defined in any direction to make this
        /// conversion possible.
        /// </summary>
        /// <param name="a_ObjectToConvert">
        /// The Object instance to convert.  This object's type will be
        /// converted to the type specified by the a_ConversionType parameter.
        /// </param>
        /// <param name="a_ConversionType">
        /// The type to convert the a_ObjectToConvert parameter to.
        /// </param>
        /// <param name="a_FormatProvider">UNUSED.  Just to match TC API.</param>
        /// <returns>
        /// An Object instance of the a_ConversionType with the same state as
        /// the a_ObjectToConvert.
        /// </returns>
        /// <exception cref="System.InvalidCastException">
        /// Thrown if there is no conversion operator defined capable of converting
        /// the type of the a_ObjectToConvert to the a_ConversionType.
        /// </exception>
        internal static object ToType(object a_ObjectToConvert,
        Type a_ConversionType, IFormatProvider a_FormatProvider)
        {
            // a_ObjectToConvert must not be null, because GetType on it would throw a
            // NullReferenceException before any search happens.
            MethodInfo[]          t_TargetMethods = a_ConversionType.GetMethods();
            MethodInfo[]          t_SourceMethods = a_ObjectToConvert.GetType().GetMethods();
            MethodInfo[]          t_AllMethods   = new MethodInfo[t_TargetMethods.Length + t_SourceMethods.Length];
            // The target type's methods are copied first, so when both types define a matching
            // operator, the one on the target type is found and used.
            t_TargetMethods.CopyTo(t_AllMethods, 0);
            t_SourceMethods.CopyTo(t_AllMethods, t_TargetMethods.Length);
            ParameterInfo[]       t_Parameters;
            Type                  t_ConversionSignature;
            Object[]              t_Parms;
            Object                t_RetVal;

            foreach (MethodInfo t_TestMethod in t_AllMethods)
            {
                t_Parameters = t_TestMethod.GetParameters();

                // The C# compiler emits user-defined conversion operators as public static methods
                // with these names, so GetMethods returns them.
                if (t_TestMethod.Name == "op_Explicit" ||
                    t_TestMethod.Name == "op_Implicit")
                {
                    // Types must match exactly: an instance of a derived class will not match an
                    // operator declared for its base class.
                    if (t_Parameters.Length == 1 &&
                        t_Parameters[0].ParameterType == a_ObjectToConvert.GetType() &&
                        t_TestMethod.ReturnType == a_ConversionType)
                    {
                        // Found appropriate conversion signature.
                        t_Parms     = new object[] { a_ObjectToConvert };

                        // The instance argument is null because operators are static. An exception
                        // thrown inside the operator arrives wrapped in a
                        // TargetInvocationException.
                        t_RetVal    = t_TestMethod.Invoke(null, t_Parms);
                        // The loop stops at the first match, which skips the throw below.
                        goto ConvertHasBeenPerformed;
                    }
                }
            }

            // If we reach this point there is no conversion operator defined
            // to convert from a_ObjectToConvert to a_ConversionType.
            throw new InvalidCastException(
                "Unable to find a conversion operator defined in type '" +
                a_ConversionType.FullName +
                "' to convert it to type '" +
                a_ObjectToConvert.GetType().FullName + "'.");

ConvertHasBeenPerformed:
            return t_RetVal;
        }

        // Do not create an instance of this class.  Class only has static methods.
        private ConversionHelper() { }

        /// <summary>
        /// Returns true for null, for an empty string, or for text made only of spaces and tabs.
        /// For example, " \t " gives true, while " a" or "\n" gives false.
        /// </summary>
        internal static bool IsEmptyString(string a_InputString)
        {
            if (a_InputString == null) return true;

            if (a_InputString == string.Empty) return true;

            foreach (char c in a_InputString)
            {
                if (c != ' ' && c !='\t') return false;
            }

            return true;
        }
    }
}
