/*
 * Holds a user's trimmed name parts and ID, and derives a display name and a folder name from
 * them.
 */
using System;

namespace LibCore
{
    /// <summary>
    /// Represents a valid software user.
    /// </summary>
    public class UserInfo
    {
        private UserID m_UserID;
        private string m_UserFirstName;
        private string m_UserMiddleInitial;
        private string m_UserLastName;
        public string UserFirstName { get { return m_UserFirstName; } }
        public string UserLastName { get { return m_UserLastName; } }
        public string UserName
        {
            get
            {
                // Null only after the three-argument constructor; the four-argument one stores an
                // empty string instead, which gives two spaces between the first and last names.
                if (m_UserMiddleInitial != null)
                {
                    return m_UserFirstName + " " + m_UserMiddleInitial + " " + UserLastName;
                }                                
                return m_UserFirstName + " " + UserLastName;                
            }
        }
        public string UserFolderName
        {
            get
            {
                // Each ID is formatted with d5, padding it to at least five digits, so a CompanyID
                // of 42 becomes 00042.
                return string.Format("{0} {1:d5} {2:d5}", UserName, m_UserID.CompanyID, m_UserID.PersonID);
            }
        }

        /// <summary>
        /// Null names become empty strings and all other names are trimmed, so the name properties
        /// never return null.
        /// </summary>
        public UserInfo(string a_FirstName, string a_LastName, UserID a_UserID)
        {
            if (a_FirstName == null)
            {
                m_UserFirstName = string.Empty;   
            }
            else
            {
                m_UserFirstName = a_FirstName.Trim();
            }

            if (a_LastName == null)
            {
                m_UserLastName = string.Empty;
            }
            else
            {
                m_UserLastName = a_LastName.Trim();
            }

            m_UserID = a_UserID;
        }
        /// <summary>
        /// Runs the three-argument constructor first, then stores the middle initial with the same
        /// null-to-empty and trimming rule.
        /// </summary>
        public UserInfo(string a_FirstName, string a_MiddleInitial, string a_LastName, UserID a_UserID)
            :
            this(a_FirstName, a_LastName, a_UserID)
        {            
            if (a_MiddleInitial == null)
            {
                m_UserMiddleInitial = string.Empty;
            }
            else
            {
                m_UserMiddleInitial = a_MiddleInitial.Trim();
            }
        }
    }
}
