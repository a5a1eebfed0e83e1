using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace LibCore.Helpers
{
    /// <summary>
    /// Reflection helpers over objects whose type is only known at run time.
    /// </summary>
    public static class ObjectHelper
    {
        public static object GetPropertyValue(object a_Object, string a_PropertyName)
        {
            return TypeHelper.GetPropertyValue(a_Object, a_PropertyName);
        }

        /// <summary>
        /// Nothing is set without an object or a property name (an editor dialog with no parent property).
        /// </summary>
        public static void SetPropertyValue(object a_Object, string a_PropertyName, object a_Value)
        {
            if (a_Object == null || a_PropertyName == null) return;
            TypeHelper.SetPropertyValue(a_Object, a_PropertyName, a_Value);
        }

        /// <summary>
        /// The object's Name property; null when it has none.
        /// </summary>
        public static string GetObjectName(object a_Object)
        {
            if (a_Object == null) return null;
            PropertyInfo property = TypeHelper.FindProperty(a_Object.GetType(), "Name");
            if (property == null) return null;
            object name = property.GetValue(a_Object, null);
            return name == null ? null : name.ToString();
        }

        public static void SetObjectName(object a_Object, string a_Name)
        {
            PropertyInfo property = a_Object == null ? null : TypeHelper.FindProperty(a_Object.GetType(), "Name");
            if (property != null && property.CanWrite) property.SetValue(a_Object, a_Name, null);
        }

        /// <summary>
        /// The object's Enabled property; an object without one counts as enabled.
        /// </summary>
        public static bool GetIsObjectEnabled(object a_Object)
        {
            PropertyInfo property = a_Object == null ? null : TypeHelper.FindProperty(a_Object.GetType(), "Enabled");
            if (property == null || property.PropertyType != typeof(bool)) return true;
            return (bool)property.GetValue(a_Object, null);
        }

        public static void SetIsObjectEnabled(object a_Object, bool a_Enabled)
        {
            PropertyInfo property = a_Object == null ? null : TypeHelper.FindProperty(a_Object.GetType(), "Enabled");
            if (property != null && property.CanWrite && property.PropertyType == typeof(bool)) property.SetValue(a_Object, a_Enabled, null);
        }

        /// <summary>
        /// Creates an object of the named type with the constructor that takes the arguments; null when the type is unknown.
        /// </summary>
        public static object CreateObjectOfType(string a_TypeFullName, params object[] a_Arguments)
        {
            Type type = TypeHelper.FindType(a_TypeFullName);
            if (type == null)
            {
                Log.Error("Cannot find type " + a_TypeFullName);
                return null;
            }
            if (a_Arguments != null && a_Arguments.Length > 0)
            {
                return Activator.CreateInstance(type, a_Arguments);
            }
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// Calls the named method (public or not) of a_Object with the arguments; nothing happens when the object has no such method.
        /// </summary>
        public static void ExecuteMethod(string a_MethodName, object a_Object, params object[] a_Arguments)
        {
            ExecuteMethodWithReturn(a_MethodName, a_Object, a_Arguments);
        }

        /// <summary>
        /// Calls the named method of a_Object and returns its result; null when the object has no such method.
        /// </summary>
        public static object ExecuteMethodWithReturn(string a_MethodName, object a_Object, params object[] a_Arguments)
        {
            if (a_Object == null) return null;
            if (a_Arguments == null) a_Arguments = new object[0];
            for (Type type = a_Object.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == a_MethodName && method.GetParameters().Length == a_Arguments.Length)
                    {
                        return method.Invoke(a_Object, a_Arguments);
                    }
                }
            }
            Log.Error("Method " + a_MethodName + " not found on " + a_Object.GetType().FullName);
            return null;
        }

        /// <summary>
        /// Copies every field of a_Source into a_Destination (fields a_Destination's type shares), deep-copying serializable values.
        /// Event handler fields are not copied.
        /// </summary>
        public static void DeepCopy(object a_Destination, object a_Source)
        {
            if (a_Destination == null || a_Source == null) return;
            Type destinationType = a_Destination.GetType();
            for (Type type = a_Source.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                if (!type.IsAssignableFrom(destinationType)) continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType)) continue;
                    field.SetValue(a_Destination, CopyValue(field.GetValue(a_Source)));
                }
            }
        }

        /// <summary>
        /// A deep copy of the object: a serialized round trip where the object allows it, else a new object with every field deep-copied.
        /// </summary>
        public static object DeepCopyClone(object a_Object)
        {
            if (a_Object == null) return null;
            if (a_Object.GetType().IsSerializable)
            {
                try
                {
                    return SerializeCopy(a_Object);
                }
                catch (Exception ex)
                {
                    Log.Debug("DeepCopyClone falls back to a field copy: " + ex.Message);
                }
            }
            object clone = FormatterServices.GetUninitializedObject(a_Object.GetType());
            DeepCopy(clone, a_Object);
            return clone;
        }

        /// <summary>
        /// A new object built with the given constructor arguments, then given a deep copy of a_Object's fields;
        /// a type without such a constructor is copied as a whole.
        /// </summary>
        public static object DeepCopyClone(object a_Object, object[] a_ConstructorArguments)
        {
            if (a_Object == null) return null;
            Type[] types = Type.GetTypeArray(a_ConstructorArguments ?? new object[0]);
            if (a_Object.GetType().GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, types, null) == null) return DeepCopyClone(a_Object);
            object clone = Activator.CreateInstance(a_Object.GetType(), a_ConstructorArguments);
            DeepCopy(clone, a_Object);
            return clone;
        }

        private static object CopyValue(object a_Value)
        {
            if (a_Value == null) return null;
            Type type = a_Value.GetType();
            if (type.IsPrimitive || type.IsEnum || a_Value is string || a_Value is decimal || a_Value is DateTime) return a_Value;
            if (!type.IsSerializable) return a_Value;
            try
            {
                return SerializeCopy(a_Value);
            }
            catch (Exception)
            {
                return a_Value;
            }
        }

        private static object SerializeCopy(object a_Object)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, a_Object);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
    }
}
