/*
 * Reads members out of a SerializationInfo without letting a missing or mistyped member throw, and
 * saves or loads a whole object graph to or from a file with BinaryFormatter. Each reader swallows
 * the failure and returns a fixed fallback, so callers must treat null, 0 or NaN as "not present".
 * The file methods report failures through Log.Error instead of throwing.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace LibCore.Helpers {
    /**********************************************************************/
    public static class SerializationHelper {
        /// <summary>
        /// Returns null when the member is absent or not readable as a string, so a stored null and
        /// a missing member look the same.
        /// </summary>
        public static string GetString(SerializationInfo a_SerializationInfo,
                string a_MemberName) {
            try {
                return a_SerializationInfo.GetString(a_MemberName);
            } catch {
            }
            return null;
        }

        /// <summary>
        /// Falls back to 0, which cannot be told apart from a stored zero.
        /// </summary>
        public static int GetInt32(SerializationInfo a_SerializationInfo,
                string a_MemberName) {
            try {
                return a_SerializationInfo.GetInt32(a_MemberName);
            } catch {
            }
            return 0;
        }

        /// <summary>
        /// NaN marks failure; test it with double.IsNaN, since NaN never equals itself.
        /// </summary>
        public static double GetDouble(SerializationInfo a_SerializationInfo,
                string a_MemberName) {
            try {
                return a_SerializationInfo.GetDouble(a_MemberName);
            } catch {
            }
            return double.NaN;
        }

        public static T GetObject<T>(SerializationInfo a_SerializationInfo, string a_MemberName) where T : class {
            try {
                Object l_Object = a_SerializationInfo.GetValue(a_MemberName, typeof(T));
                // A value that is not a T becomes null through the as cast.
                return l_Object as T;
            } catch {
                return null;
            }
        }

        public static void SaveToFile(string a_FullFileName, Object a_ObjectsToSave) {
            try {
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();
                // FileMode.Create truncates any existing file before writing.
                Stream l_Stream = new FileStream(a_FullFileName,
                        FileMode.Create, FileAccess.Write);
                l_BinaryFormatter.Serialize(l_Stream, a_ObjectsToSave);
                l_Stream.Flush();
                l_Stream.Close();
            } catch {
                Log.Error("Error while saving an object to a file " + a_FullFileName);
            }
        }

        public static Object LoadFromFile(string a_FullFileName) {
            Object l_Object = null;
            try {
                BinaryFormatter l_BinaryFormatter = new BinaryFormatter();
                // Types named in the stream are resolved through SerializationTypesBinder, not the
                // default lookup.
                l_BinaryFormatter.Binder = new SerializationTypesBinder();
                // OpenOrCreate makes an empty file when none exists; deserializing it throws, so
                // the catch logs and null is returned.
                Stream l_Stream = new FileStream(a_FullFileName,
                        FileMode.OpenOrCreate);
                l_Object = l_BinaryFormatter.Deserialize(l_Stream);
                l_Stream.Close();
            } catch {
                Log.Error("Error loading an object from a file " + a_FullFileName);
            }
            return l_Object;
        }
    }
}
