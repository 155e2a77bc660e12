using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary> 
    /// System information helper class.
    /// </summary>
    public static class SystemHelper
    {
        /// <summary>
        /// Returns a List with mac addresses that are not empty.
        /// </summary>
        /// <returns>List of strings with not empty mac addresses.</returns>
        public static List<string> GetMacAddress()
        {
            List<string> sMacAddress = new List<string>();

            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in nics)
            {
                // Tunnel, loopback and PPP interfaces are skipped because their addresses are not
                // fixed hardware addresses.
                if (!adapter.NetworkInterfaceType.ToString().Equals("Tunnel", System.StringComparison.InvariantCultureIgnoreCase) && !adapter.NetworkInterfaceType.ToString().Equals("Loopback", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!adapter.NetworkInterfaceType.ToString().Equals("Ppp", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Interfaces with no physical address return an empty string, and those
                        // are skipped.
                        if (adapter.GetPhysicalAddress() != null && !adapter.GetPhysicalAddress().ToString().Equals(""))
                        {
                            // Colons go in at positions 2, 5, 8, 11 and 14, shifted by the earlier
                            // inserts, e.g. "001122334455" becomes "00:11:22:33:44:55". This
                            // assumes 12 hex characters; a shorter address makes Insert throw.
                            string newMacAddress = adapter.GetPhysicalAddress().ToString().Insert(2, ":").Insert(5, ":").Insert(8, ":").Insert(11, ":").Insert(14, ":");
                            sMacAddress.Add(newMacAddress);
                        }
                    }
                }
            }
            return sMacAddress;
        }

        /// <summary>
        /// Returns the current machine name.
        /// </summary>
        /// <returns>The current machine name.</returns>
        public static string GetMachineName()
        {
            return System.Environment.MachineName;
        }
    }
}
