/*
 * Keeps a process-wide registry of radio browser grid layouts, keyed by view type and band type,
 * on top of the shared DefaultObjectsManager. The lazily created singleton's constructor registers
 * two built-in layouts, standard and detailed, under every view and band pair, so system entries
 * exist from the first use of Instance. Each public method first turns a view type and band type
 * into a category key string through GetCategoryName, then reads or writes
 * DefaultObjectsManager.Instance under that key. Failed lookups return the built-in standard
 * layout instead of null, and exceptions are logged rather than thrown.
 */
using System;
using System.Collections.Generic;

using LibControls;

using LibCore;
using LibCore.Data;
using LibCore.Helpers;

namespace LibRadioControls
{
    public class RadioBrowserViewLayoutManager : DefaultObjectsManagerBase
    {
        //-----------------------------------------------------------------------------

        private static volatile RadioBrowserViewLayoutManager m_SingletonInstance = null;
        /// <summary>
        /// Lock object for creating the singleton in Instance; the volatile instance field above
        /// makes the finished object visible to other threads.
        /// </summary>
        private static volatile object m_SyncRoot = new Object();

        #region Category names

        /// <summary>
        /// Names under which the two built-in layouts are stored in every category; passing one of
        /// them to GetGridViewLayout returns that layout.
        /// </summary>
        public const string c_StandardView = "Standard View";
        public const string c_DetailedView = "Detailed View";
       
        /// <summary>
        /// Fallback key that GetCategoryName returns for None or any view type its switch does not
        /// list.
        /// </summary>
        public const string c_keyCategory_GenericViews = "Category_GenericViews";

        /// <summary>
        /// Per-view-type category prefixes; the two-argument GetCategoryName appends an underscore
        /// and the band name to form the full key.
        /// </summary>
        public const string c_keyCategory_Grid_GenericViews = "Category_Grid_GenericViews";
        public const string c_keyCategory_Grid_PropagationViews = "Category_Grid_PropagationViews";
        public const string c_keyCategory_Grid_InterferenceViews = "Category_Grid_InterferenceViews";

        public const string c_keyCategory_TreeList_GenericViews = "Category_TreeList_GenericViews";
        public const string c_keyCategory_TreeList_PropagationViews = "Category_TreeList_PropagationViews";
        public const string c_keyCategory_TreeList_InterferenceViews = "Category_TreeList_InterferenceViews";

        #endregion

        //-----------------------------------------------------------------------------

        private GridViewLayout m_GridViewLayout_Standard;
        /// <summary>
        /// This and the standard layout are built by PopulateCategoryCollection_StandardViews; the
        /// standard one is also what both lookup methods return when they fail.
        /// </summary>
        private GridViewLayout m_GridViewLayout_Detailed;
     
        //-----------------------------------------------------------------------------

        public static RadioBrowserViewLayoutManager Instance
        {
            get
            {
                // The unlocked first check keeps reads lock-free once the instance exists.
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        // The second check under the lock stops two threads that both passed the
                        // first check from each constructing an instance.
                        if (m_SingletonInstance == null)
                            m_SingletonInstance = new RadioBrowserViewLayoutManager();
                    }
                }

                return m_SingletonInstance;
            }
        }

        //-----------------------------------------------------------------------------

        private RadioBrowserViewLayoutManager()
        {
            // Registration happens here, so the first access to Instance also fills
            // DefaultObjectsManager with the system layouts for every view and band pair.
            PopulateCategoryCollection_StandardViews();
        }

        //-----------------------------------------------------------------------------

        public void PopulateCategoryCollection_StandardViews()
        {
            // Calling this again builds new layout objects, replaces these fields and passes them
            // to SetObject once more under the same names.
            m_GridViewLayout_Standard = RadioBrowserSystemViewLayouts.SetupRadioBrowserViewLayout_Standard();
            m_GridViewLayout_Detailed = RadioBrowserSystemViewLayouts.SetupRadioBrowserViewLayout_Detailed();
            
            List<object> l_RadioBrowserViewTypeCollection = EnumerationHelper.GetEnumerationItems(typeof(RadioBrowserViewType));
            List<object> l_BandTypeCollection = EnumerationHelper.GetEnumerationItems(typeof(BandType));
            
            // For each view and band pair, the same two layout objects are registered as system
            // entries with a_IsUserObject false; SetGridViewLayout sets their Name each time to
            // the name they are stored under.
            foreach (RadioBrowserViewType l_RadioBrowserViewType in l_RadioBrowserViewTypeCollection)
            {
                foreach (BandType l_BandType in l_BandTypeCollection)
                {
                    SetGridViewLayout(l_RadioBrowserViewType, l_BandType, c_StandardView, m_GridViewLayout_Standard, false);
                    SetGridViewLayout(l_RadioBrowserViewType, l_BandType, c_DetailedView, m_GridViewLayout_Detailed, false);
                }
            }
        }

        //-----------------------------------------------------------------------------

        public string GetCategoryName(RadioBrowserViewType a_RadioBrowserViewType)
        {
            switch (a_RadioBrowserViewType)
            {
                case RadioBrowserViewType.Grid_Generic: return c_keyCategory_Grid_GenericViews;
                case RadioBrowserViewType.Grid_Propagation: return c_keyCategory_Grid_PropagationViews;
                case RadioBrowserViewType.Grid_Interference: return c_keyCategory_Grid_InterferenceViews;

                case RadioBrowserViewType.TreeList_Generic: return c_keyCategory_TreeList_GenericViews;
                case RadioBrowserViewType.TreeList_Propagation: return c_keyCategory_TreeList_PropagationViews;
                case RadioBrowserViewType.TreeList_Interference: return c_keyCategory_TreeList_InterferenceViews;
            }

            // Reached for None or any value outside the six listed cases, so every input yields a
            // key.
            return c_keyCategory_GenericViews;
        }

        //-----------------------------------------------------------------------------

        public string GetCategoryName(RadioBrowserViewType a_RadioBrowserViewType, BandType a_BandType)
        {
            string l_CategoryName = GetCategoryName(a_RadioBrowserViewType);
            
            // For example, Grid_Propagation with a band named X gives
            // "Category_Grid_PropagationViews_X"; an undefined band value appears as its number.
            return l_CategoryName + "_" + a_BandType.ToString();
        }

        //-----------------------------------------------------------------------------

        public string GetDefaultObjectName(RadioBrowserViewType a_RadioBrowserViewType, BandType a_BandType)
        {
            string l_CategoryName = GetCategoryName(a_RadioBrowserViewType, a_BandType);
            
            // Asks the shared manager which object name is the default for this view and band
            // category.
            return DefaultObjectsManager.Instance.GetDefaultObjectName(l_CategoryName);
        }

        //-----------------------------------------------------------------------------

        public void SetDefaultObjectName(RadioBrowserViewType a_RadioBrowserViewType, BandType a_BandType, string a_DefaultObjectName)
        {
            string l_CategoryName = GetCategoryName(a_RadioBrowserViewType, a_BandType);
            
            // Stores a_DefaultObjectName in the shared manager as the default name for this view
            // and band category.
            DefaultObjectsManager.Instance.SetDefaultObjectName(l_CategoryName, a_DefaultObjectName);
        }

        //-----------------------------------------------------------------------------

        public GridViewLayout GetDefaultGridView(RadioBrowserViewType a_RadioBrowserViewType, BandType a_BandType, bool a_Duplicate)
        {
            try
            {
                string l_CategoryType = GetCategoryName(a_RadioBrowserViewType, a_BandType);

                // a_Duplicate is passed through to the manager; a stored object that is not a
                // GridViewLayout becomes null through the as cast and counts as missing.
                GridViewLayout l_GridViewLayout = DefaultObjectsManager.Instance.GetDefaultObject(l_CategoryType, a_Duplicate) as GridViewLayout;
                if (l_GridViewLayout != null)
                    return l_GridViewLayout;

                Log.Error("Cannot find Default GridViewLayout in GetDefaultGridView(...)");
            }
            catch (Exception e)
            {
                Log.Error("Error in RadioBrowserViewLayoutManager.GetDefaultGridView(...)", e);                
            }

            // Both the not-found path and the exception path end here, returning the standard
            // layout field itself whatever a_Duplicate was.
            return m_GridViewLayout_Standard;        
        }

        //-----------------------------------------------------------------------------

        public GridViewLayout GetGridViewLayout(RadioBrowserViewType a_RadioBrowserViewType, BandType a_BandType, string a_Name, bool a_Duplicate)
        {
            try
            {
                string l_CategoryType = GetCategoryName(a_RadioBrowserViewType, a_BandType);                
                
                // Looks up a layout by name within the category; a null or non-layout result falls
                // through to the standard layout below.
                var l_GridViewLayout = DefaultObjectsManager.Instance.GetObject(l_CategoryType, a_Name, a_Duplicate) as GridViewLayout;
            
                if (l_GridViewLayout != null)
                    return l_GridViewLayout;
            }
            catch (Exception e)
            {
                Log.Error("Error in RadioBrowserViewLayoutManagerGetGridViewLayout(...)", e);
            }

            // Unlike GetDefaultGridView, a missing name is not logged; only exceptions are.
            return m_GridViewLayout_Standard;
        }

        //-----------------------------------------------------------------------------

        public void SetGridViewLayout(RadioBrowserViewType a_RadioBrowserViewType, BandType a_BandType, string a_Name, GridViewLayout a_GridViewLayout, bool a_IsUserObject)
        {
            try
            {
                string l_CategoryType = GetCategoryName(a_RadioBrowserViewType, a_BandType);
                
                // Overwrites the layout's own Name with a_Name, so the stored object's name
                // matches the key it is stored under; a null layout throws here and is only
                // logged.
                a_GridViewLayout.Name = a_Name;

                // a_IsUserObject tells the manager whether this is a user entry; the built-in
                // registrations in PopulateCategoryCollection_StandardViews pass false.
                DefaultObjectsManager.Instance.SetObject(l_CategoryType, a_Name, a_GridViewLayout, a_IsUserObject);
            }
            catch (Exception e)
            {
                Log.Error("Error in RadioBrowserViewLayoutManager.SetGridViewLayout(...)", e);
            }
        }

        //-----------------------------------------------------------------------------
    }
}
