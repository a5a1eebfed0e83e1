using System;
using System.Collections.Generic;
using System.Reflection;

namespace LibCore.Helpers
{
    /// <summary>
    /// Defines many enumeration assistive methods.
    /// </summary>
    public static class EnumerationHelper
    {
        /// <summary>
        /// Returns a list of string using all names in an enumeration.
        /// </summary>
        /// <param name="a_EnumType">Type of an enumeration.</param>
        /// <returns>Returns list of strings.</returns>
        public static List<string> GetEnumerationStrings(Type a_EnumType)
        {
            // 32 is only the starting capacity; larger enumerations grow the list as usual.
            List<string> items = new List<string>(32);
            
            // GetFields without flags returns only public fields: the static members plus the
            // instance field "value__" that holds the underlying value.
            foreach(FieldInfo fieldinfo in a_EnumType.GetFields())
            {
                if (fieldinfo.Name == "value__")   // jump over internal fields.
                {
                    continue;
                }

                items.Add(fieldinfo.Name);
            }

            return items;
        }

        /// <summary>
        /// Returns a list of object using all items in an enumeration.
        /// </summary>
        /// <param name="a_EnumType">Type of an enumeration.</param>
        /// <returns>Returns list of objects.</returns>
        public static List<object> GetEnumerationItems(Type a_EnumType)
        {
            List<object> items = new List<object>(32);

            object fieldvalue;
            foreach(FieldInfo fieldinfo in a_EnumType.GetFields())
            {
                // Skipping "value__" leaves only the members; GetValue(null) on a static member
                // field gives the boxed value of the enum type.
                if (String.IsNullOrEmpty(fieldinfo.Name) || fieldinfo.Name == "value__")   // jump over internal fields.
                {
                    continue;
                }

                fieldvalue = fieldinfo.GetValue(null);
                items.Add(fieldvalue);
            }

            return items;
        }
    }
}
