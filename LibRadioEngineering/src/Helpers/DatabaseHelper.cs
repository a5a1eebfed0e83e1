/*
 * Builds and caches XPO sessions by database name, each connected through .NET Remoting to a data
 * store at the server address from application settings plus the name. A repeated name returns the
 * cached session. An empty name, a blank server address, or any exception while connecting gives
 * null after logging.
 */
using System;
using System.Collections.Generic;
using LibCore;
using DevExpress.Xpo;
using System.Runtime.Remoting;
using DevExpress.Xpo.DB;

namespace LibRadioEngineering.Helpers
{
    public class DatabaseHelper
    {
        #region Session caching
        /// <summary>
        /// Static and unsynchronized, keyed by the exact database name. The shown code only adds
        /// entries, so a session lives for the rest of the process.
        /// </summary>
        private static Dictionary<string, Session> sessionCache = new Dictionary<string, Session>();
        #endregion Session caching
        public static Session CreateDatabaseSession(string a_DatabaseName)
        {
            if (string.IsNullOrEmpty(a_DatabaseName))
            {
                return null;
            }

            if (sessionCache.ContainsKey(a_DatabaseName) == true)
            {
                return sessionCache[a_DatabaseName];
            }

            string databasePath = string.Empty;
            try
            {
				//Retrieve the location of the ULSService
				string lServerPath = AppSettings.Get("Application.ULSService", "tcp://ulsservice.example:28888/");

                if (string.IsNullOrEmpty(lServerPath))
                {
                    Log.Error("Missing path to the Database store");
                    return null;
                }
                // Create a path for the databse.
				databasePath = lServerPath + @"/" + a_DatabaseName;

                // Retrieve reference to the DB and create a session with it.
                IDataStore dataStore = (IDataStore)Activator.GetObject(typeof(IDataStore), databasePath);
                // Wraps the remote store in a cache root and cache node, so reads pass through a
                // local cache layer.
                Session session = new Session(new SimpleDataLayer(new DataCacheNode(new DataCacheRoot(dataStore))));
                // Reached only after setup succeeds, so a failed attempt is not cached and the
                // next call tries again.
                sessionCache.Add(a_DatabaseName, session);
                return session;
            }
            catch (Exception ex)
            {
                Log.Error("Cannot create " + a_DatabaseName + " Database Session object.", ex);
            }
            return null;
        }
    }
}
