using System;

using LibCore.Exceptions;
using LibCore.Helpers;
using LibCore.Data;

namespace LibCore
{
    public class ColorTablesManager
    {
        /// <summary>
        /// Only this reference is volatile, so the fully built instance is visible to every thread
        /// once it is set.
        /// </summary>
        private static volatile ColorTablesManager m_SingletonInstance = null;
        private static volatile object m_SyncRoot = new object();
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Singleton Instance, perhaps a resource hog??
        /// </summary>
        /// <remarks>
        /// <para>Word of caution:</para>
        /// When using double-check locking, volatile should be applied to the variable
        /// that results from double-check locking, not to the object itself.
        /// For instance, in the Singleton pattern "instance" should be
        /// marked volatile, not "uniqueInstance":
        /// </remarks>
        //---------------------------------------------------------------------------------
        public static ColorTablesManager Instance
        {
            get
            {
                // Support multithreaded applications through
                // 'Double checked locking' pattern which
                // (once the instance exists) avoids locking each
                // time the method is invoked
                if (m_SingletonInstance == null)
                {
                    // The null check is repeated inside the lock because another thread may have
                    // created the instance while this one waited.
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                        {
                            m_SingletonInstance = new ColorTablesManager();
                        }
                    }
                }
                return m_SingletonInstance;
            }
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private ColorTablesManager()
        {
        }
        #region Public Properties
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        private Collection m_ColorTables = new Collection();
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        public Collection ColorTables
        {
            // The live collection is returned; callers change the manager's tables directly.
            get { return m_ColorTables; }
        }
        #endregion

        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        public ColorTable GetColorTable(string a_ColorTableName)
        {
            // Returns null both for an unknown name and for a stored object that is not a
            // ColorTable.
            return m_ColorTables.GetObject(a_ColorTableName) as ColorTable;
        }
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
        public void SetColorTable(ColorTable a_ColorTable, string a_ColorTableKey,string a_ColorTableName, string a_Description)
        {
            m_ColorTables.SetObject(a_ColorTable, a_ColorTableKey, a_ColorTableName, a_Description);
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Answers a copy of the named color table, or null if there is none
        /// </summary>
        /// <param name="a_ColorTableName">The name of the color table to copy</param>
        /// <returns>A copy of the color table</returns>
        //---------------------------------------------------------------------------------
        public ColorTable DuplicateColorTable(string a_ColorTableName)
        {
            //get the color table
            ColorTable l_ColorTable = GetColorTable(a_ColorTableName);
            if (l_ColorTable != null)
                return new ColorTable(l_ColorTable);
            return null;
        }
    }
}
