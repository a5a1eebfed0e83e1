using System.Collections.Generic;
using System.Text;

using System.Security;
using System.Security.Policy;

namespace LibCore.Helpers
{
    public class SecurityHelper
    {
        /// <summary>
        /// Walks each policy level and its named permission sets into a text buffer, and returns it.
        /// </summary>
        public static string GetSecurityPolicy()
        {
            // Get the policy hierarchy from the SecurityManager.
            StringBuilder outputBuilder = new StringBuilder(1024);
            System.Collections.IEnumerator e = System.Security.SecurityManager.PolicyHierarchy();
            while (e.MoveNext())
            {
                // Get each policy level.
                PolicyLevel level = (PolicyLevel)e.Current;
                outputBuilder.AppendLine("PermissionLevel " + level.Label + ": ");
                // Iterate through all the named permission sets.
                System.Collections.IList sets = level.NamedPermissionSets;
                System.Collections.IEnumerator e2 = sets.GetEnumerator();
                while (e2.MoveNext())
                {
                    // Output each named permission set.
                    outputBuilder.AppendLine("\t" + ((NamedPermissionSet)e2.Current).Name);
                }
            }
            return outputBuilder.ToString();
        }

    }
}
