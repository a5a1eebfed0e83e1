using System;
using System.CodeDom.Compiler;
using System.Reflection;
using LibCore;
using LibCore.Helpers;
using Microsoft.CSharp;
using Microsoft.VisualBasic;


namespace LibPluginEngine
{
    /// <summary>
    /// Records a plugin DLL with its size and CRC. Equality uses size and CRC, not the file name.
    /// </summary>
    public class PluginDll
    {
        string m_FullFileName;
        Assembly m_Assembly;
        private int m_FileSize;
        private CRC64 m_FileCRC;


        public string FullFileName
        {
            get
            {
                return m_FullFileName;
            }
            set 
            {
                m_FullFileName = value;
            }
        }

        public int FileSize
        {
            get
            {
                return m_FileSize;
            }
            set
            {
                m_FileSize = value;
            }
        }

        public CRC64 FileCRC
        {
            get
            {
                return m_FileCRC;
            }
            set
            {
                m_FileCRC = value;
            }
        }

        public Assembly Assembly
        {
            get
            {
                return m_Assembly;
            }
            set
            {
                m_Assembly = value;
            }
        }

        public PluginDll()
        {}

        public PluginDll(string a_FullFileName, int a_FileSize, CRC64 a_FileCRC)
        {
            m_FullFileName = a_FullFileName;
            m_FileSize = a_FileSize;
            m_FileCRC = a_FileCRC;
        }

        #region Comparison operators
        /// <summary>
        /// Compares this assembly to another one
        /// </summary>
        /// <param name="a_RHS">The assembly to be compared to this assembly</param>
        /// <returns>
        /// 0 : This assembly is equivalent to a_RHS
        /// -1 : a_RHS is bigger than this assembly
        /// +1 : a_RHS is smaller than this assembly
        /// </returns>
        public int CompareTo(object a_RHS)
        {
            // A non-PluginDll argument throws InvalidCastException. Files of equal size but
            // different CRC return +1.
            PluginDll PluginDll = (PluginDll)a_RHS;

            if (m_FileSize == PluginDll.FileSize && m_FileCRC == PluginDll.FileCRC)
                return 0;

            if (m_FileSize < PluginDll.FileSize)
                return -1;
            else
                return +1;
        }


        /// <summary>
        /// Comparaison operator
        /// </summary>
        /// <param name="a_LHS">a_LHS</param>
        /// <param name="a_RHS">a_RHS</param>
        /// <returns></returns>
        public static bool operator ==(PluginDll a_LHS, PluginDll a_RHS)
        {
            // Two nulls are equal; one null is not.
            if (object.ReferenceEquals(a_RHS, null))
            {
                if (object.ReferenceEquals(a_LHS, null))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (object.ReferenceEquals(a_LHS, null))
            {
                return false;
            }

            return ((a_LHS.FileSize == a_RHS.FileSize)
                && (a_LHS.FileCRC == a_RHS.FileCRC)
                );
        }

        /// <summary>
        /// Comparaison operator
        /// </summary>
        /// <param name="a_LHS">a_LHS</param>
        /// <param name="a_RHS">a_RHS</param>
        /// <returns></returns>
        public static bool operator !=(PluginDll a_LHS, PluginDll a_RHS)
        {
            if (object.ReferenceEquals(a_RHS, null))
            {
                if (object.ReferenceEquals(a_LHS, null))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            if (object.ReferenceEquals(a_LHS, null))
            {
                return true;
            }

            return ((a_LHS.FileSize != a_RHS.FileSize)
                || (a_LHS.FileCRC != a_RHS.FileCRC)
                );
        }


        /// <summary>
        /// required when overriding operators == and !=
        /// </summary>
        /// <param name="a_RHS"></param>
        /// <returns></returns>
        public override bool Equals(object a_RHS)
        {
            if (object.ReferenceEquals(this, a_RHS))
            {
                return true;
            }

            // The == here resolves to this class's operator, which handles the null case without
            // recursion.
            if (a_RHS == null)
            {
                return false;
            }

            PluginDll PluginDll = (PluginDll)a_RHS;

            return (FileSize == PluginDll.FileSize)
                && (FileCRC == PluginDll.FileCRC);
        }

        /// <summary>
        /// The hash comes from the file size, which Equals also compares, so two equal DLLs at
        /// different paths get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return m_FileSize;
        }
        #endregion Comparison operators
    }
}
