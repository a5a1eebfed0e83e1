/*
 * Packs a 32-bit company ID and a 32-bit person ID into one 64-bit value, and splits it back out.
 */
#region Imports

using System;

#endregion


namespace LibCore
{
    [Serializable]
    public class UserID
    {
        #region Global Variables

        private UInt32 m_CompanyID;
        private UInt32 m_PersonID;

        #endregion

        #region Properties

        public UInt32 CompanyID
        {
            get { return m_CompanyID; }
            set { m_CompanyID = value; }
        }

        public UInt32 PersonID
        {
            get { return m_PersonID; }
            set { m_PersonID = value; }
        }

        public UInt64 UserID64
        {
            // The company ID goes in the high 32 bits. For example, company 1 and person 2 give
            // 0x0000000100000002, which is 4294967298.
            get { return (((UInt64)m_CompanyID << 32) | m_PersonID); }
            set
            {
                // The shift and the mask keep each half within UInt32 range, so Convert.ToUInt32
                // accepts it.
                m_CompanyID = Convert.ToUInt32(0x00000000FFFFFFFF & (value >> 32));
                m_PersonID = Convert.ToUInt32(0x00000000FFFFFFFF & value);
            }
        }

        #endregion


        #region Constructors

        public UserID() {}

        public UserID(UInt32 a_CompanyID, UInt32 a_PersonID)
        {
            m_CompanyID = a_CompanyID;
            m_PersonID = a_PersonID;
        }

        #endregion
    }
}
