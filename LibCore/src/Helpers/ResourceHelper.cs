/*
 * Finds embedded manifest resources by taking the text before the first period of a resource name
 * as an assembly's simple name, then reads them as a stream, text or image.
 * GetAssemblyContainingResource resolves and caches the assembly; OpenResourceAsStream builds on
 * it, and ReadText and GetImage build on that stream. The cache is static and shared by all
 * threads under its own lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Drawing;

namespace LibCore.Helpers {
    /**********************************************************************/
    public class ResourceHelper {
        /// <summary>
        /// Keyed by full resource name, not by assembly name, so each distinct resource does one
        /// scan of the loaded assemblies. Only hits are stored; a name that matched nothing is
        /// scanned again on every call.
        /// </summary>
        private static Dictionary<string, Assembly> m_ResourceAsemblies
                = new Dictionary<string, Assembly>(64);

        private ResourceHelper() {
        }

        public static string ReadText(string a_FullResourceName) {
            string l_Text = null;
            // The stream is disposed by the using block even though it is also closed explicitly
            // inside.
            using (Stream a_Stream = OpenResourceAsStream(a_FullResourceName)) {
                using (StreamReader a_StreamReader = new StreamReader(a_Stream)) {
                    l_Text = a_StreamReader.ReadToEnd();
                    a_StreamReader.Close();
                    a_Stream.Close();
                }
            }
            return l_Text;
        }

        /// <summary>
        /// Returns null when no loaded assembly matches the name's prefix; otherwise whatever
        /// GetManifestResourceStream returns for the full name.
        /// </summary>
        public static Stream OpenResourceAsStream(string a_FullResourceName) {
            Assembly l_Assembly = GetAssemblyContainingResource(a_FullResourceName);
            if (null == l_Assembly) {
                return null;
            }
            return l_Assembly.GetManifestResourceStream(a_FullResourceName);
        }

        private static Assembly GetAssemblyContainingResource(string a_FullResourceName) {
            // The lock is held only for the lookup and released during the scan, so two threads
            // may scan at once and both store the same assembly under the same key; the indexer
            // assignment overwrites rather than throws.
            lock (m_ResourceAsemblies) {
                Assembly l_Cached;
                if (m_ResourceAsemblies.TryGetValue(a_FullResourceName, out l_Cached)) {
                    return l_Cached;
                }
            }
            Assembly[] l_Assemblies = AppDomain.CurrentDomain.GetAssemblies();
            int l_PeriodIndex = a_FullResourceName.IndexOf('.');
            // A name with no period (-1) or one that starts with a period (0) has no assembly
            // prefix, so nothing can match.
            if (l_PeriodIndex <= 0) {
                return null;
            }
            // For example "LibCore.Images.Logo.png" gives "LibCore", which must equal an
            // assembly's simple name exactly.
            string l_ResourceAssemblyName = a_FullResourceName.Substring(0, l_PeriodIndex);
            foreach (Assembly l_Assembly in l_Assemblies) {
                string l_AssemblyName = l_Assembly.GetName().Name;
                if (l_AssemblyName == l_ResourceAssemblyName) {
                    lock (m_ResourceAsemblies) {
                        m_ResourceAsemblies[a_FullResourceName] = l_Assembly;
                    }
                    return l_Assembly;
                }
            }
            return null;
        }

        public static Image GetImage(string a_FullResourceName) {
            Image l_Image = null;
            using (Stream a_Stream = OpenResourceAsStream(a_FullResourceName)) {
                using (Image l_StreamImage = Image.FromStream(a_Stream)) {
                    // Image.FromStream needs its stream kept open for the image's lifetime, so the
                    // pixels are copied into a new Bitmap that stays usable after the stream is
                    // disposed.
                    l_Image = new Bitmap(l_StreamImage);
                }
                a_Stream.Close();
            }
            return l_Image;
        }
    }
}
