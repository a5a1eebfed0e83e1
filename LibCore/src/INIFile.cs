/*
 * Wraps the Win32 private-profile functions to read and write one INI file whose path is set at
 * construction. WithSection chooses the section that every later GetKeyData_ and SetKeyData_ call
 * uses, and the typed getters and setters convert through string forms. Reads share one
 * StringBuilder owned by the instance, so concurrent reads on one instance would overwrite each
 * other's results. Values are written with the current culture's ToString and parsed back with
 * Convert under the current culture.
 */
using System;
using System.Text;
using System.Collections.Specialized;

using System.Runtime.InteropServices;
using LibCore;

namespace LibCore
{
    public class INIFile
    {
        protected string m_IniFullFileName;
        /// <summary>
        /// Set by WithSection and passed as the section to every key read and write, so WithSection
        /// must be called before them.
        /// </summary>
        protected string m_WithSectionName;

        #region DllImports
        /// <summary>
        /// No CharSet is given, so strings marshal as ANSI and the ANSI entry points of these
        /// functions are bound.
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        private static extern int GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            int nSize,
            string lpFileName);

        [DllImport("KERNEL32.DLL")]
        private static extern int GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            int iDefault,
            string lpFileName);

        [DllImport("KERNEL32.DLL")]
        private static extern bool WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName);
            
        [DllImport("KERNEL32.DLL")]
        private static extern int GetPrivateProfileSection(
            string lpAppName,
            byte[] lpReturnedString,
            int nSize,
            string lpFileName);

        [DllImport("KERNEL32.DLL")]
        private static extern bool WritePrivateProfileSection(
            string lpAppName,
            byte[] data,
            string lpFileName);

        [DllImport("KERNEL32.DLL")]
        private static extern int GetPrivateProfileSectionNames(
            byte[] lpReturnedString,
            int nSize,
            string lpFileName);
        #endregion

        /// <summary>
        /// Receives GetPrivateProfileString output. Its Capacity is passed as the size limit, so
        /// longer values come back cut to fit; it starts at 16384 characters.
        /// </summary>
        protected StringBuilder m_InternalBuffer = new StringBuilder(16384);

        #region Constructors
        /// <summary>
        /// Leaves m_IniFullFileName null; the field is protected, so only a derived class can set
        /// it.
        /// </summary>
        public INIFile()
        {
        }

        public INIFile(string a_IniFullFileName)
        {
            m_IniFullFileName = a_IniFullFileName;
        }
        #endregion Constructors

        /// <summary>
        /// StringBuilder refuses a capacity below its current Length, so after a long read a
        /// smaller value throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetInternalBufferCapacitry(int a_CapacityInBytes)
        {
            m_InternalBuffer.Capacity = a_CapacityInBytes;
        }

        public void CreateSection(string a_SectionName)
        {
            WritePrivateProfileSection(a_SectionName, null, this.m_IniFullFileName);
        }

        public void WithSection(string a_Section)
        {
            m_WithSectionName = a_Section;
        }

        /// <summary>
        /// The API copies the stored value, or a_DefaultData when the key is absent, into the
        /// shared buffer and returns the character count. Length is set to that count so ToString
        /// returns only this read's text. A count of zero, for example an empty value with an empty
        /// default, gives String.Empty.
        /// </summary>
        public string GetKeyData_String(string a_Key, string a_DefaultData)
        {
            int l_CharsRead = GetPrivateProfileString(m_WithSectionName,
                a_Key,
                a_DefaultData,
                m_InternalBuffer,
                m_InternalBuffer.Capacity,
                m_IniFullFileName);

            if (l_CharsRead <= 0)
            {
                return String.Empty;
            }
            else
            {
                m_InternalBuffer.Length = l_CharsRead;
                return m_InternalBuffer.ToString();
            }
        }

        /// <summary>
        /// The default is passed to the API as text, so a missing key returns the default's digits,
        /// which convert back to the same number. A stored non-numeric value makes Convert.ToInt32
        /// throw.
        /// </summary>
        public int GetKeyData_Int32(string a_Key, int a_DefaultData)
        {
            string p;
            p = this.GetKeyData_String(a_Key, a_DefaultData.ToString());

            if (String.IsNullOrEmpty(p))
            {
                return a_DefaultData;
            }
            else
            {
                return Convert.ToInt32(p);
            }
        }

        /// <summary>
        /// Follows the same flow as GetKeyData_Int32 with a 64-bit conversion.
        /// </summary>
        public long GetKeyData_Int64(string a_Key, long a_DefaultData)
        {
            string p;
            p = this.GetKeyData_String(a_Key, a_DefaultData.ToString());

            if (String.IsNullOrEmpty(p))
            {
                return a_DefaultData;
            }
            else
            {
                return Convert.ToInt64(p);
            }
        }

        /// <summary>
        /// Reads with an empty default so that a missing key can be recognised. Only "True",
        /// "true", "1", "Yes" and "yes" give true; any other text returns a_Default instead of
        /// false. Example: with a_Default true, a stored "0" or "False" gives true.
        /// </summary>
        public bool GetKeyData_Bool(string a_Key, bool a_Default)
        {
            string l_KeyString;

            l_KeyString = GetKeyData_String(a_Key, "").Trim();

            if (String.IsNullOrEmpty(l_KeyString))
            {
                return a_Default;
            }
            else if (l_KeyString == "True")
            {
                return true;
            }
            else if (l_KeyString == "true")
            {
                return true;
            }
            else if (l_KeyString == "1")
            {
                return true;
            }
            else if (l_KeyString == "Yes")
            {
                return true;
            }
            else if (l_KeyString == "yes")
            {
                return true;
            }

            return a_Default;
        }

        /// <summary>
        /// a_DefaultData is a float, so the default is formatted, and for a missing key returned,
        /// at single precision.
        /// </summary>
        public double GetKeyData_Double(string a_Key, float a_DefaultData)
        {
            string p;
            p = this.GetKeyData_String(a_Key, a_DefaultData.ToString());

            if (String.IsNullOrEmpty(p))
            {
                return a_DefaultData;
            }

            return Convert.ToDouble(p);
        }

        public bool SetKeyData_String(string a_Key, string a_Data)
        {
            return WritePrivateProfileString(this.m_WithSectionName, a_Key, a_Data, this.m_IniFullFileName);
        }

        public bool SetKeyData_Int32(string a_Key, int a_Data)
        {
            return this.SetKeyData_String(a_Key, a_Data.ToString());
        }

        public bool SetKeyData_Int64(string a_Key, long a_Data)
        {
            return this.SetKeyData_String(a_Key, a_Data.ToString());
        }

        /// <summary>
        /// bool.ToString writes "True" or "False". GetKeyData_Bool reads "True" back as true, but
        /// "False" falls through to the caller's default.
        /// </summary>
        public bool SetKeyData_Bool(string a_Key, bool a_Data)
        {
            return this.SetKeyData_String(a_Key, a_Data.ToString());
        }

        /// <summary>
        /// Writes with the current culture's default double format, so a value written under one
        /// culture may not parse under another.
        /// </summary>
        public bool SetKeyData_Double(string a_Key, double a_Data)
        {
            return this.SetKeyData_String(a_Key, a_Data.ToString());
        }

        public StringCollection GetINISection(string a_Section)
        {
            StringCollection l_Section = new StringCollection();

            byte[] l_Buffer = new byte[0x8000];
            GetPrivateProfileSection(a_Section, l_Buffer, l_Buffer.GetUpperBound(0), m_IniFullFileName);

            return l_Section;
        }
        public bool WriteINISection(string a_Section, StringCollection a_Items)
        {
            return false;
        }

        public StringCollection GetINISectionNames()
        {
            return null;
        }
    }
}
