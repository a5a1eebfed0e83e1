using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LibControls {
    /// <summary>
    /// Drives a multi-page wizard: it builds pages, moves between them and persists the result.
    /// </summary>
    public interface IWizardNavigator {

        /// <summary>
        /// Occurs after a new wizard page has been added to the wizard's page collection.
        /// </summary>
        event EventHandler NewPageAddedToCollectionEvent;

        /// <summary>
        /// The wizard control for this WizardNavigator instance
        /// </summary>
        WizardControl WizardControl {
            get;
            set;
        }

        /// <summary>
        /// A HTML file that has with Title tags, BackGround Color and Font sizes to offset a particular WizardForm from another
        /// </summary>
        string WizardTitleHTMLFileName {
            get;
        }
        /// <summary>
        /// The collection of pages in this wizard
        /// </summary>
        Dictionary<string, WizardPage> PageCollection {
            get;
            set;
        }

        /// <summary>
        /// Entry page of the wizard.
        /// </summary>
        WizardPage FirstPage {
            get;
        }

        /// <summary>
        /// A link to the last page
        /// </summary>
        WizardPage PreviousPage {
            get;
            set;
        }

        /// <summary>
        /// A link to the current page
        /// </summary>
        WizardPage CurrentPage {
            get;
            set;
        }

        /// <summary>
        /// An object containing information for next page.
        /// </summary>
        WizardPageDescriptor CurrentPageDescriptor {
            get;
        }

        /// <summary>
        /// A string to identify the current page name
        /// </summary>
        string CurrentPageName {
            get;
            set;
        }

        /// <summary>
        /// Accessor for the current full page name
        /// </summary>
        string CurrentPageFullName {
            get;
        }

        /// <summary>
        /// The UserControl for the current page
        /// </summary>
        UserControl CurrentPageControl {
            get;
            set;
        }

        /// <summary>
        /// Returns the user control on the previous page
        /// </summary>
        UserControl PreviousPageControl {
            get;
            set;
        }

        /// <summary>
        /// The UserControl for the Result page
        /// </summary>
        UserControl ResultPageControl {
            get;
            set;
        }

        /// <summary>
        /// Returns true if this is the first page
        /// </summary>
        bool IsFirstPage {
            get;
        }

        /// <summary>
        /// Returns true if this is the last page
        /// </summary>
        bool IsLastPage {
            get;
        }

        /// <summary>
        /// Returns true if this is the final page
        /// </summary>
        bool IsFinalPage {
            get;
        }

        /// <summary>
        /// Initialize things to get the Wizard in the correct initial state
        /// </summary>
        void InitializeWizard();

        /// <summary>
        /// This removes all exisitng controls from the Wizard
        /// </summary>
        bool BackPage();

        /// <summary>
        /// This changes which controls are active in the wizard
        /// </summary>
        bool NextPage();

        /// <summary>
        /// This method causes the inheriting WizardNavigator class to create another page
        /// </summary>
        /// <returns>The created Wizard page, or null if no page created</returns>
        WizardPage CreateNextPage();

        /// <summary>
        /// Returns a wizard page from a particular position in the collection
        /// </summary>
        /// <param name="index">Index into the collection</param>
        /// <returns></returns>
        WizardPage GetPageFromCollection(int index);

        /// <summary>
        /// This function gets called before a particular page is shown
        /// </summary>
        void InitializeCurrentWizradControlBeforeShown();

        /// <summary>
        /// This function is called by the wizard when the user pressed the next button
        /// from one page to the next.
        /// </summary>
        void AcceptChangesFromPreviousPage();

        /// <summary>
        /// This function instantiates the first control of the first page
        /// </summary>
        void InstantiateFirstPage();

        /// <summary>
        /// This function pre-instantiates all the pages in the wizard
        /// </summary>
        bool PreInstantiatePages();

        /// <summary>
        /// Returns a fully-qualified tempfile name for a given partial tempfile name and
        /// optionally checks to see if that filename exists
        /// </summary>
        string WizardFullFileName(string a_PartialFileName, bool a_CheckIfExists);

        /// <summary>
        /// Deeply destroy everything in the wizard
        /// </summary>
        void DestroyWizardContent();

        /// <summary>
        /// Saves the wizard output in existing file through <see cref="SaveStudy(String)"/> method.
        /// </summary>
        void Save();

        /// <summary>
        /// Saves the wizard output in new .Study file with study title given.
        /// </summary>
        /// <param name="a_StudyTitle"></param>
        void SaveStudy(string a_StudyTitle);

    }
}
