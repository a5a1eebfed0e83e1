/*
 * Holds the signed-in user's identity as static, process-wide state, packing a company number into
 * the upper 16 bits and a person number into the lower 16 bits of one 32-bit ID. Assigning
 * UserProfileString parses a pipe-separated profile into that ID and a user name. Apply(bool,
 * bool) then runs a randomized loop over the ID and, if the loop reaches its limit, exits the
 * process or throws.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace LibCore
{
    public static class UserLoginData
    {
        public static bool IsValid { get { return m_UserID != 0; } }

        public static uint UserID { get { return m_UserID; } set { m_UserID = value; } }
        /// <summary>
        /// Setting CompanyID keeps the low 16 bits, so CompanyID 3 with PersonID 5 gives
        /// 0x00030005; bits of the value above 16 are shifted out.
        /// </summary>
        public static uint CompanyID { get { return m_UserID >> 16; } set { m_UserID = (value << 16) | (m_UserID & 0xFFFF); } }
        /// <summary>
        /// The value is ORed in unmasked, so a PersonID above 0xFFFF spills into the company half.
        /// </summary>
        public static uint PersonID { get { return m_UserID & 0xFFFF; } set { m_UserID = (m_UserID & 0xFFFF0000) | value; } }
        public static string UserName { get { return m_UserName; } set { m_UserName = value; } }
        public static string SerialNumber { get { return m_SerialNumber; } set { m_SerialNumber = value; } }

        public static string UserIDString
        {
            get
            {
                // Always eight uppercase, zero-padded hex digits, e.g. 0x00030005 becomes
                // "00030005".
                return m_UserID.ToString("X8");
            }
            set
            {
                m_UserID = LibCore.Helpers.StringHelper.HexStringToUInt32(value);
            }
        }

        private static uint m_UserID = 0;
        private static string m_UserName = string.Empty;
        private static string m_SerialNumber = string.Empty;

        public static string UserProfileString
        {
            get
            {
                return m_UserProfileString;
            }
            set
            {
                SetUserProfileString(value);
            }
        }

        private static string m_UserProfileString = string.Empty;

        /// <summary>
        /// Does nothing unless a_UseRCLoginAtom is true; a_AllowMessage chooses between a message
        /// box followed by exit code 1, or a thrown NotImplementedException.
        /// </summary>
        public static void Apply(bool a_AllowMessage, bool a_UseRCLoginAtom)
        {
            if (!a_UseRCLoginAtom)
                return;

            bool isDebugging = System.Diagnostics.Debugger.IsAttached;
            Random r = new Random();
            // Randomize the number of cycles to "Prevent" cracking
            int randomCycle = r.Next(1, 100);

            int c;
            for (c = 0; c < randomCycle; c++)
            {
                try
                {
                    double _1 = System.Math.Sin(m_UserID);
                    double _2 = System.Math.Cos(m_UserID);

                    // This is to make analysis difficult
                    double result = (_2 + _1) * (c + 1) / m_UserID;

                    // For a zero ID, result is infinite and result times zero is NaN, so none of
                    // the first and third tests pass. For a nonzero ID the product reduces to
                    // (sin+cos)*(c+1), which usually breaks on the first pass.
                    if (System.Math.Abs(result * m_UserID) > 0.0000001)
                        break;

                    if (isDebugging)
                        break;

                    if (Math.Abs(result - r.NextDouble()) < 0.001)
                        break;
                }
                catch
                {
                    c = 1;
                    continue;
                }
            }

            // c equals randomCycle only when no break fired before the counter reached its limit.
            if (c == randomCycle)
            {
                if (!a_AllowMessage)
                    throw new NotImplementedException();

                MessageBox.Show("SolraLia cannot continue.\r\n\r\nReason: Application Unregistered\r\n\r\nIf you need information or assistance, please contact us at 555.010.0199 or by email at help@support.example .",
                "SolraLia");

                Environment.Exit(1);
            }
        }

        public static void Apply()
        {
        }
        private static void SetUserProfileString(string a_UserProfileString)
        {
            // Cleared first so a null, empty or unparsable profile leaves IsValid false;
            // m_UserName keeps its earlier value in those cases.
            m_UserID = 0;

            if (string.IsNullOrEmpty(a_UserProfileString))
            {                
                LibCore.MessageBoxIndirect.Show("Invalid argument", "Error", true);
                return;
            }

            m_UserProfileString = a_UserProfileString;

            uint cmp_id = 0;
            uint p_id = 0;

            string[] arr = m_UserProfileString.Split(new char[] { '|' });

            // A profile with three to seven fields throws on arr[7]. That exception, a non-numeric
            // field or a value above 65535 resets both numbers to zero.
            if (null != arr && arr.Length > 2)
            {
                try
                {
                    cmp_id = Convert.ToUInt16(arr[0]);
                    p_id = Convert.ToUInt16(arr[1]);
                    m_UserName = arr[7];
                }
                catch
                {
                    cmp_id = 0;
                    p_id = 0;
                }

                // For example, an eight-field profile starting "3|5|" gives the ID 0x00030005.
                m_UserID = (cmp_id << 16) | p_id;
            }
        }
    }
}
