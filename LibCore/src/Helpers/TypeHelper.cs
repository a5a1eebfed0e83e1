using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace LibCore.Helpers
{
    /// <summary>
    /// Finds types by name in the loaded assemblies and reads or writes properties by name.
    /// </summary>
    public static class TypeHelper
    {
        /// <summary>
        /// The type with the given full name from any loaded assembly; null when none has it.
        /// </summary>
        public static Type FindType(string a_TypeFullName)
        {
            if (string.IsNullOrEmpty(a_TypeFullName)) return null;
            Type type = Type.GetType(a_TypeFullName, false);
            if (type != null) return type;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(a_TypeFullName, false);
                if (type != null) return type;
            }
            // Not loaded yet: each part's assembly is named after its root namespace.
            int dot = a_TypeFullName.IndexOf('.');
            if (dot > 0)
            {
                try
                {
                    return Assembly.Load(a_TypeFullName.Substring(0, dot)).GetType(a_TypeFullName, false);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Concrete classes of the loaded assemblies that implement the interface.
        /// </summary>
        public static Type[] GetTypesImplementingInterface(string a_InterfaceFullName)
        {
            List<Type> result = new List<Type>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                AddTypesImplementingInterface(assembly, a_InterfaceFullName, result);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Concrete classes of the named assembly (loaded on demand) that implement the interface.
        /// </summary>
        public static Type[] GetTypesImplementingInterface(string a_AssemblyName, string a_InterfaceFullName)
        {
            List<Type> result = new List<Type>();
            Assembly assembly = null;
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (string.Compare(loaded.GetName().Name, a_AssemblyName, true) == 0) assembly = loaded;
            }
            try
            {
                if (assembly == null) assembly = Assembly.Load(a_AssemblyName);
            }
            catch (Exception ex)
            {
                Log.Error("Cannot load assembly " + a_AssemblyName, ex);
                return result.ToArray();
            }
            AddTypesImplementingInterface(assembly, a_InterfaceFullName, result);
            return result.ToArray();
        }

        private static void AddTypesImplementingInterface(Assembly a_Assembly, string a_InterfaceFullName, List<Type> a_Result)
        {
            Type[] types;
            try
            {
                types = a_Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types;
            }
            foreach (Type type in types)
            {
                if (type == null || !type.IsClass || type.IsAbstract) continue;
                if (type.GetInterface(a_InterfaceFullName) != null) a_Result.Add(type);
            }
        }

        /// <summary>
        /// "Namespace.Class.Method" gives the type Namespace.Class.
        /// </summary>
        public static Type GetClassTypeFromFullMethodName(string a_FullMethodName)
        {
            int i = a_FullMethodName == null ? -1 : a_FullMethodName.LastIndexOf('.');
            return i < 0 ? null : FindType(a_FullMethodName.Substring(0, i));
        }

        /// <summary>
        /// "Namespace.Class.Method" gives "Method".
        /// </summary>
        public static string GetMethodNameFromFullName(string a_FullMethodName)
        {
            return LastPart(a_FullMethodName);
        }

        /// <summary>
        /// "Namespace.Class.Field" gives "Field".
        /// </summary>
        public static string GetFieldNameFromFullFieldName(string a_FullFieldName)
        {
            return LastPart(a_FullFieldName);
        }

        private static string LastPart(string a_FullName)
        {
            if (a_FullName == null) return null;
            return a_FullName.Substring(a_FullName.LastIndexOf('.') + 1);
        }

        /// <summary>
        /// Value of a property (or field) of the object; a dotted name walks nested properties.
        /// </summary>
        public static object GetPropertyValue(object a_Object, string a_PropertyName)
        {
            object target = a_Object;
            foreach (string name in a_PropertyName.Split('.'))
            {
                if (target == null) return null;
                target = GetMemberValue(target, name);
            }
            return target;
        }

        /// <summary>
        /// Sets a property (or field) of the object; a dotted name walks nested properties. Text is converted to the property type.
        /// </summary>
        public static void SetPropertyValue(object a_Object, string a_PropertyName, object a_Value)
        {
            int i = a_PropertyName.LastIndexOf('.');
            object target = i < 0 ? a_Object : GetPropertyValue(a_Object, a_PropertyName.Substring(0, i));
            string name = a_PropertyName.Substring(i + 1);
            Type type = target.GetType();
            PropertyInfo property = FindProperty(type, name);
            if (property != null)
            {
                property.SetValue(target, ConvertValue(a_Value, property.PropertyType), null);
                return;
            }
            FieldInfo field = FindField(type, name);
            if (field != null)
            {
                field.SetValue(target, ConvertValue(a_Value, field.FieldType));
                return;
            }
            // COM objects only answer through late binding.
            type.InvokeMember(name, BindingFlags.SetProperty, null, target, new object[] { a_Value });
        }

        private const BindingFlags c_Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// The most derived property of that name (a "new" property hides the base one).
        /// </summary>
        internal static PropertyInfo FindProperty(Type a_Type, string a_Name)
        {
            for (Type type = a_Type; type != null; type = type.BaseType)
            {
                foreach (PropertyInfo property in type.GetProperties(c_Flags))
                {
                    if (property.Name == a_Name && property.GetIndexParameters().Length == 0) return property;
                }
            }
            return null;
        }

        private static FieldInfo FindField(Type a_Type, string a_Name)
        {
            for (Type type = a_Type; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(a_Name, c_Flags);
                if (field != null) return field;
            }
            return null;
        }

        private static object GetMemberValue(object a_Object, string a_Name)
        {
            Type type = a_Object.GetType();
            PropertyInfo property = FindProperty(type, a_Name);
            if (property != null) return property.GetValue(a_Object, null);
            FieldInfo field = FindField(type, a_Name);
            if (field != null) return field.GetValue(a_Object);
            return type.InvokeMember(a_Name, BindingFlags.GetProperty, null, a_Object, null);
        }

        private static object ConvertValue(object a_Value, Type a_Type)
        {
            if (a_Value == null || a_Type.IsInstanceOfType(a_Value)) return a_Value;
            TypeConverter converter = TypeDescriptor.GetConverter(a_Type);
            if (converter.CanConvertFrom(a_Value.GetType())) return converter.ConvertFrom(a_Value);
            return Convert.ChangeType(a_Value, a_Type);
        }
    }
}
