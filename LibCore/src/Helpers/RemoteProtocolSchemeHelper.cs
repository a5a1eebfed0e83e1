using System;
using System.Collections;

namespace LibCore.Helpers
{
	/// <summary>
	/// Summary description for RemoteProtocolSchemeHelper.
	/// </summary>
	public class RemoteProtocolSchemeHelper
	{
        /// <summary>
        /// Gets the uri delimiter.
        /// </summary>
        /// <value>The uri delimiter.</value>
        public static char UriDelimiter
        {
            get { return (m_UriDelimiter); }
        } // End property: UriDelimiter.

        /// <summary>
        /// Private constructor. Prevents the construction of the class.
        /// </summary>
        private RemoteProtocolSchemeHelper()
        {
        }// End constructor: RemoteProtocolSchemeHelper.

        /// <summary>
        /// Gets the protocol scheme.
        /// </summary>
        /// <param name="a_ProtocolType">Type of the protocol.</param>
        /// <returns></returns>
        public static string GetProtocolScheme( RemoteProtocolType a_ProtocolType )
        {
            // The table is built on the first call and reused by every later call.
            if (m_ProtocolSchemes == null)
            {
                System.Array values = System.Enum.GetValues(typeof(RemoteProtocolType));

                // GetValues returns the members sorted by value, so this capacity is the numeric
                // value of the last member. It is only an initial size, because ArrayList grows as
                // needed.
                m_ProtocolSchemes = new System.Collections.ArrayList((int)values.GetValue(values.Length - 1));

                // Each scheme is inserted at its member's numeric value. This works only while the
                // enum values run 0, 1, 2 and so on without gaps; otherwise Insert throws.
                foreach (RemoteProtocolType protocolType in values)
                {
                    switch (protocolType)
                    {
                        case RemoteProtocolType.TCP :
                            m_ProtocolSchemes.Insert((int)protocolType, "tcp");
                            break;

                        // Both HTTP kinds map to "http", so the scheme alone cannot tell binary
                        // from SOAP.
                        case RemoteProtocolType.HTTP_Binary :
                            m_ProtocolSchemes.Insert((int)protocolType, "http");
                            break;

                        case RemoteProtocolType.HTTP_Soap :
                            m_ProtocolSchemes.Insert((int)protocolType, "http");
                            break;

                      // A new enum member with no case here makes the first call throw, whatever
                      // value was requested.
                      default :
                            System.ArgumentOutOfRangeException exception;
                            exception = new ArgumentOutOfRangeException("a_ProtocolType", (object)a_ProtocolType, "Specified Remote Protocol Type Enum value is out of range." );
                            throw exception;
                    }
                } // End FOREACH: ProtocolType.
            }

            // A value with no entry in the table throws from the ArrayList indexer.
            return( m_ProtocolSchemes[ (int)a_ProtocolType ] as string );
        } // End method: GetProtocolScheme.

		#region Instance variables.

        private static System.Collections.ArrayList     m_ProtocolSchemes = null;
        private static char                             m_UriDelimiter = '/';

		#endregion

	} // End class: RemoteProtocolSchemeHelper.

} // End namespace: LibCore.Helpers.
