/*
 * Tracks the pages of a step-by-step wizard and moves between them. Pages live in a dictionary
 * keyed by name, and every notion of position (first, last, next, previous) is the key's place in
 * that dictionary's enumeration order, found by linear scans. Forward navigation reuses a page
 * that already follows the current one; otherwise it asks the derived class for one through
 * CreateNextPage, adds it and raises NewPageAddedToCollectionEvent. CurrentPage and
 * CurrentPageControl each remember what they replaced. InstantiateFirstPage, CreateNextPage and
 * IsFinalPage only log or throw here and are meant to be overridden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LibCore.Helpers;

namespace LibControls
{
    public class WizardNavigator : IWizardNavigator
    {
        #region Data
        /// <summary>
        /// The wizard owner that holds the WizardNavigator
        /// </summary>
        protected WizardControl m_WizardControl;

        /// <summary>
        /// The first page
        /// </summary>
        protected WizardPage m_FirstPage;

        /// <summary>
        /// The page that is displayed at the moment
        /// </summary>
        protected WizardPage m_CurrentPage;

        /// <summary>
        /// The page that was last displayed
        /// </summary>
        protected WizardPage m_PreviousPage;

        /// <summary>
        /// The User control that is displayed at the moment
        /// </summary>
        protected System.Windows.Forms.UserControl m_CurrentPageControl;

        /// <summary>
        /// The previous User control that was displayed
        /// </summary>
        protected System.Windows.Forms.UserControl m_PreviousPageControl;

        protected System.Windows.Forms.UserControl m_ResultPageControl;


        /// <summary>
        /// A dictionary of wizard pages, keyed by page name
        /// </summary>
        protected Dictionary<string, WizardPage> m_PageCollection = new Dictionary<string, WizardPage>();
        #endregion Data

        #region Properties
        public Dictionary<string, WizardPage> PageCollection
        {
            get { return m_PageCollection; }
            set { m_PageCollection = value; }
        }


        public UserControl ResultPageControl
        {
            get { return m_ResultPageControl; }
            set { m_ResultPageControl = value; }
        }
        #endregion Properties

        #region Events
        /// <summary>
        /// This event is raised every time a new page is added to the wizard collection
        /// Including the lazy pages that are added when the user traverses the collection
        /// </summary>
        public event System.EventHandler NewPageAddedToCollectionEvent;
        #endregion Events

        #region Methods
        public WizardPage GetWizardPageFromCollection(string a_PageName)
        {
            WizardPage wizardPage;
            // An unknown name yields null rather than an exception, but a null name makes
            // TryGetValue throw ArgumentNullException.
            if (m_PageCollection.TryGetValue(a_PageName, out wizardPage))
            {
                return wizardPage;
            }
            else
            {
                return null;
            }
        }

        public int GetWizardPageIndex(string a_PageName)
        {
            Dictionary<string, WizardPage>.KeyCollection keys = m_PageCollection.Keys;
            if (null == keys || keys.Count < 1)
            {
                return -1;
            }

            int ctr = 0;
            // Returns the zero-based position of the first key that String.Compare treats as
            // equal, using its default culture-sensitive, case-sensitive comparison. An empty
            // collection or an absent name, including null, gives -1.
            foreach (string key in keys)
            {
                if (0 == String.Compare(key, a_PageName))
                {
                    return ctr;
                }
                ctr++;
            }
            return -1;
        }

        public void SetWizardPageToCollection(WizardPage a_WizardPage)
        {
            // The indexer overwrites a page of the same name instead of throwing, and the event is
            // still raised in that case, with the page as sender and null event args.
            m_PageCollection[a_WizardPage.Name] = a_WizardPage;
            if (null != NewPageAddedToCollectionEvent)
            {
                NewPageAddedToCollectionEvent(a_WizardPage, null);
            }
        }


        public void RemoveWizardPageFromCollection(string a_PageName, bool a_DisposePage)
        {
            if (m_PageCollection.ContainsKey(a_PageName))
            {
                // Disposing releases only the page's content control and clears that reference;
                // the WizardPage itself is just dropped from the collection. An unknown name does
                // nothing.
                if (a_DisposePage)
                {
                    WizardPage wizardPage = m_PageCollection[a_PageName];
                    if (null != wizardPage && null != wizardPage.WizardContentControl)
                    {
                        wizardPage.WizardContentControl.Dispose();
                        wizardPage.WizardContentControl = null;
                    }
                }
                m_PageCollection.Remove(a_PageName);
            }
        }

        /// <summary>
        /// Removes the start page and, when a_RemoveToEnd is set, every key enumerated after it. If
        /// the start name is absent, nothing is removed.
        /// </summary>
        public void RemoveWizardPagesFromCollection(string a_StartPageName, bool a_RemoveToEnd, bool a_DisposePages)
        {
            Dictionary<string, WizardPage>.KeyCollection keys = m_PageCollection.Keys;
            if (null == keys || keys.Count < 1)
            {
                return;
            }

            bool start = false;
            // The keys are copied because removing entries while enumerating the dictionary itself
            // would throw InvalidOperationException. Example: with keys A, B, C, D and start B, B,
            // C and D are removed when a_RemoveToEnd is true, and only B when it is false.
            foreach (string key in new List<string>(keys))
            {
                if (key == a_StartPageName || start)
                {
                    RemoveWizardPageFromCollection(key, a_DisposePages);
                    start = a_RemoveToEnd;
                }
            }
        }


        public WizardPage GetPageFromCollection(int a_DesiredPageIndex)
        {
            if (null == m_PageCollection || m_PageCollection.Count < 1)
            {
                return null;
            }
            int count = 0;
            // Counts entries up to the requested index; a negative index, or one at or beyond
            // Count, falls through to null.
            foreach (KeyValuePair<string, WizardPage> kvp in m_PageCollection)
            {
                if (a_DesiredPageIndex == count)
                {
                    return kvp.Value;
                }
                count++;
            }
            return null;
        }


        protected WizardPage GetPreviousPageFromCollection(string l_CurrentPageName)
        {
            if (null == m_PageCollection || m_PageCollection.Count < 1)
            {
                return null;
            }
            int startPageIndex = GetWizardPageIndex(l_CurrentPageName);
            // Covers both -1 (name not found) and 0 (already the first page).
            if (startPageIndex < 1)
            {
                return null;
            }else
                return GetPageFromCollection(startPageIndex - 1);
        }


        protected WizardPage GetNextPageFromCollection(string l_CurrentPageName)
        {
            if (null == m_PageCollection || m_PageCollection.Count < 1)
            {
                return null;
            }
            int startPageIndex = GetWizardPageIndex(l_CurrentPageName);
            // The last position returns null. A name not in the collection gives -1, which passes
            // this check, so the page at position 0 is returned: with three pages and an unknown
            // name, the first page comes back.
            if (startPageIndex >= m_PageCollection.Count - 1)
            {
                return null;
            }
            else
                return GetPageFromCollection(startPageIndex + 1);
        }
        #endregion Methods

        #region Member Property
        public WizardControl WizardControl
        {
            get { return m_WizardControl; }
            set { m_WizardControl = value; }
        }

        public virtual string WizardTitleHTMLFileName
        {
            get { return string.Empty; }
        }

        public WizardPage FirstPage
        {
            get
            {
                // If the first page has not been set create a new instance to populate the Property
                if (m_FirstPage == null)
                {
                    // The base InstantiateFirstPage throws, so a derived class must override it
                    // and assign m_FirstPage.
                    InstantiateFirstPage();
                }

                // Log an exception if the first page still has not been set
                if (m_FirstPage == null)
                {
                    LibCore.Log.Exception("The First Page of the Wizard is not Instantiated.");
                    return null;
                }
                return m_FirstPage;
            }
        }

        public WizardPage CurrentPage
        {
            get { return m_CurrentPage; }
            set
            {
                // Assigning the page that is already current leaves PreviousPage alone: A, then B,
                // then B again keeps PreviousPage as A.
                if (value != m_CurrentPage)
                {
                    PreviousPage = m_CurrentPage;
                    m_CurrentPage = value;
                }
            }
        }

        public WizardPage PreviousPage 
        {
            get { return m_PreviousPage; }
            set { m_PreviousPage = value; } 
        }

        public WizardPageDescriptor CurrentPageDescriptor
        {
            get
            {
                if (null != CurrentPage)
                {
                    return CurrentPage.WizardPageDescriptor;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (null != CurrentPage)
                {
                    CurrentPage.WizardPageDescriptor = value;
                }
                else
                {
                    // With no current page, the descriptor is wrapped in a new WizardPage that
                    // becomes current but is not added to the collection, so index lookups will
                    // not find it.
                    CurrentPage = new WizardPage(value);
                }
            }
        }

        public string CurrentPageName
        {
            get
            {
                if (null != CurrentPage)
                {
                    return CurrentPage.Name;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // An unknown name is ignored and the current page stays as it was.
                WizardPage cp = GetWizardPageFromCollection(value);
                if (null != cp)
                {
                    CurrentPage = cp;
                }
            }
        }

        public string CurrentPageFullName
        {
            get
            {
                if (null != CurrentPage)
                {
                    return CurrentPage.FullName;
                }
                else
                {
                    return null;
                }
            }
        }

        public UserControl CurrentPageControl
        {
            get { return m_CurrentPageControl; }
            set 
            {
                // Follows the same rule as CurrentPage: only a different control moves the old one
                // into PreviousPageControl.
                if (value != m_CurrentPageControl)
                {
                    PreviousPageControl = m_CurrentPageControl;
                    m_CurrentPageControl = value;
                }
            }
        }

        public UserControl PreviousPageControl
        {
            get { return m_PreviousPageControl; }
            set { m_PreviousPageControl = value; }
        }

        public bool IsFirstPage
        {
            get
            {
                // With no current page the name is null, the index is -1 and this is false.
                int pageIndex = GetWizardPageIndex(CurrentPageName);
                return pageIndex == 0;
            }
        }

        public bool IsLastPage
        {
            get
            {
                int pageIndex = GetWizardPageIndex(CurrentPageName);
                // With an empty collection Count - 1 is -1, which equals the not-found index, so
                // this is true and NextPage goes on to CreateNextPage.
                return pageIndex == m_PageCollection.Count - 1;
            }
        }

        public virtual bool IsFinalPage
        {
            get {
                // The base version logs and answers false, so on its own it does not block
                // NextPage.
                LibCore.Log.Exception("IsFinalPage must be implemented in the derived class.");
                return false;
            }
        }
        #endregion Member Property
        
        #region METHODS
        public virtual void InitializeWizard()
        {
            // WizardControl must be assigned before this runs, because the flag is cleared on it
            // afterwards; the result of PreInstantiatePages is not used.
            PreInstantiatePages();
            m_WizardControl.InInitializationPhase = false; 
        }

        public virtual void AcceptChangesFromPreviousPage() { }

        public virtual void InitializeCurrentWizradControlBeforeShown() { }

        /// <summary>
        /// Switches the display to the previous page
        /// </summary>
        /// <returns>true/false whether there is a previous page</returns>
        public virtual bool BackPage()
        {
            // A current page outside the collection has index -1, passes this check, then finds no
            // previous page, so the method returns false.
            if (IsFirstPage)
            {
                return false;
            }

            WizardPage wizardPage = null;
            wizardPage = GetPreviousPageFromCollection(CurrentPageName);

            if (null != wizardPage)
            {
                CurrentPage = wizardPage;
                return true;
            }
            return false;
        }

        public virtual bool NextPage()
        {
            // This check comes first, so a derived class can end the wizard even when more pages
            // are stored after the current one.
            if (IsFinalPage)
            {
                return false;
            }

            WizardPage wizardPage = null;
            if (!IsLastPage)
            {
                // After going back, moving forward again reuses the stored page instead of
                // building a new one.
                wizardPage = GetNextPageFromCollection(CurrentPageName); // If The Page is already in Collection Use it
            }
            else
            {
                // At the end of the collection the derived class builds the next page, which is
                // added, raising NewPageAddedToCollectionEvent, before it becomes current; a null
                // result returns false and leaves the current page unchanged.
                wizardPage = CreateNextPage(); // If not and IsLastpage Create It
                if (null != wizardPage)
                {
                    SetWizardPageToCollection(wizardPage);
                }
            }

            if (null != wizardPage)
            {
                CurrentPage = wizardPage;
                return true;
            }
            return false;
        }

        public virtual WizardPage CreateNextPage()
        {
            // Log.Exception's result is thrown, so calling this base version always throws.
            throw LibCore.Log.Exception("CreateNextPage() must be implemented in the derived class.");
        }

        public virtual void InstantiateFirstPage()
        {
            throw LibCore.Log.Exception("InstantiateFirstPage() must be implemented in the derived class.");
        }

        public virtual bool PreInstantiatePages()
        {
            // The base version adds nothing; overrides can add pages up front, before
            // InitializeWizard ends the initialization phase.
            return false;
        }

        /// <summary>
        /// Builds the full path of a file relative to the program path
        /// </summary>
        /// <param name="a_PartialFileName">The file name relative to the program path</param>
        /// <param name="a_CheckIfExists">Logs an error if the file does not exist</param>
        /// <returns>The full file name</returns>
        public string WizardFullFileName(string a_PartialFileName, bool a_CheckIfExists)
        {
            string a_ProgramPath = FileHelper.GetProgramPath();
            string result = FileHelper.FullPath(a_ProgramPath, a_PartialFileName);
            // A missing file is only logged and the built path is returned either way; with
            // a_CheckIfExists false, no lookup is made.
            if (a_CheckIfExists && !FileHelper.IsExisting(result))
            {
                LibCore.Log.Error("Missing File " + result);
            }
            return result; 
        }
        
        /// <summary>
        /// Empty here, like Save and SaveStudy; each does nothing unless a derived class overrides
        /// it.
        /// </summary>
        public virtual void DestroyWizardContent()
        {
        }


        public virtual void Save()
        {
        }

        public virtual void SaveStudy(string a_StudyTitle)
        {
        }
        #endregion METHODS
    }
}
