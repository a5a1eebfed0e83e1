using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

namespace LibCore.Helpers
{
    /// <summary>
    /// Type allow-list for BinaryFormatter reads of files and buffers: the program's own types (the
    /// assemblies shipped beside it), primitives, strings, enums, a few plain value types, Color,
    /// and arrays and System.Collections.Generic types of those; delegates only through
    /// DelegateReader. Any other type aborts deserialization with a SerializationException.
    /// </summary>
    public sealed class SerializationTypesBinder : SerializationBinder
    {
        static readonly string m_ProgramFolder = Path.GetDirectoryName(typeof(SerializationTypesBinder).Assembly.Location);

        // Color is the one System.Drawing type the saved objects hold (their fonts are kept as FontPlus).
        static readonly Type[] m_AllowedTypes = { typeof(object), typeof(string), typeof(DateTime), typeof(TimeSpan), typeof(Guid), typeof(decimal), typeof(Color) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Saved combiners hold delegates; DelegateReader builds them from the same data, but
            // only the program's own. The framework's holders are never instantiated.
            if (typeName == "System.DelegateSerializationHolder")
                return typeof(DelegateReader);
            if (typeName == "System.DelegateSerializationHolder+DelegateEntry")
                return typeof(DelegateEntryReader);
            if (typeName == "System.Reflection.MemberInfoSerializationHolder")
                return typeof(IgnoredRecord);
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Unexpected type in serialized data: " + typeName);
            }
            return type;
        }

        static bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsPrimitive || type.IsEnum || Array.IndexOf(m_AllowedTypes, type) >= 0)
                return true;
            // Generic collection types are allowed only when every type argument is allowed too, which
            // covers lists, dictionaries, their comparers and internal arrays.
            if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                        return false;
                }
                return true;
            }
            // The program's own types: its parts and the libraries shipped beside them, less the
            // framework's packages (System.*, Microsoft.*).
            Assembly assembly = type.Assembly;
            string name = assembly.GetName().Name;
            return !assembly.IsDynamic && !name.StartsWith("System.") && !name.StartsWith("Microsoft.")
                && string.Equals(Path.GetDirectoryName(assembly.Location), m_ProgramFolder, StringComparison.OrdinalIgnoreCase);
        }

        static Type GetAllowedType(string a_TypeName, string a_AssemblyName)
        {
            Type type = Type.GetType(a_TypeName + ", " + a_AssemblyName, false);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Unexpected delegate type in serialized data: " + a_TypeName);
            }
            return type;
        }

        /// <summary>
        /// Reads what DelegateSerializationHolder writes and builds the delegate by method name, as
        /// that holder does, once the delegate type and the method's type are allowed.
        /// </summary>
        [Serializable]
        sealed class DelegateReader : ISerializable, IObjectReference
        {
            readonly SerializationInfo m_Info;

            DelegateReader(SerializationInfo a_Info, StreamingContext a_Context)
            {
                m_Info = a_Info;
            }

            public void GetObjectData(SerializationInfo a_Info, StreamingContext a_Context)
            {
                throw new NotSupportedException();
            }

            public object GetRealObject(StreamingContext a_Context)
            {
                Delegate l_Delegate = null;
                for (DelegateEntryReader l_Entry = (DelegateEntryReader)m_Info.GetValue("Delegate", typeof(DelegateEntryReader)); l_Entry != null; l_Entry = l_Entry.delegateEntry)
                {
                    Type l_DelegateType = GetAllowedType(l_Entry.type, l_Entry.assembly);
                    // The entry names the target's member in the holder's data.
                    object l_Target = (l_Entry.target is string) ? m_Info.GetValue((string)l_Entry.target, typeof(object)) : l_Entry.target;
                    l_Delegate = Delegate.Combine(l_Delegate, (l_Target != null)
                        ? Delegate.CreateDelegate(l_DelegateType, l_Target, l_Entry.methodName)
                        : Delegate.CreateDelegate(l_DelegateType, GetAllowedType(l_Entry.targetTypeName, l_Entry.targetTypeAssembly), l_Entry.methodName));
                }
                return l_Delegate;
            }
        }

        /// <summary>
        /// One entry of a delegate's invocation list, with the field names DelegateSerializationHolder
        /// writes.
        /// </summary>
        [Serializable]
        sealed class DelegateEntryReader
        {
            internal string type, assembly, targetTypeAssembly, targetTypeName, methodName;
            internal object target;
            internal DelegateEntryReader delegateEntry;
        }

        /// <summary>
        /// Takes the method records the delegate holder also writes; DelegateReader does not use them.
        /// </summary>
        [Serializable]
        sealed class IgnoredRecord : ISerializable
        {
            IgnoredRecord(SerializationInfo a_Info, StreamingContext a_Context)
            {
            }

            public void GetObjectData(SerializationInfo a_Info, StreamingContext a_Context)
            {
                throw new NotSupportedException();
            }
        }
    }
}
