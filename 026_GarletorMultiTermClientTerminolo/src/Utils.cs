using System;
using System.Management;
using System.Security;
using System.Security.Principal;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// Simple utilities that don't fit anywhere else
    /// </summary>
    static class Utils
    {
        /// <summary>
        /// Get the client unique id with the MAC address and user id. There might be some cases when MAC address not available.
        /// </summary>
        public static string GetClientUniqueId(string userID)
        {
            try
            {
                // The id is the MAC address with its colons removed, followed by the user id. If
                // no adapter is IP-enabled, the MAC part is empty and the id is just the user id.
                return GetMACAddress() + userID;
            }
            catch (ManagementException)
            {
                // it's possible the MAC address query will fail because of inaccessibility of the WMI infomation 
                // fail back to use DomainName+MachineName+UserId as a unique id
            }
            // This fallback id keeps the same shape but builds it from the domain, the machine
            // name and the user id.
            return Environment.UserDomainName + Environment.MachineName + userID;
        }

        /// <summary>
        /// Returns MAC address of the responsible network adapter of the system
        /// </summary>
        private static string GetMACAddress()
        {
            var mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            var moc = mc.GetInstances();
            string macAddress = String.Empty;
            foreach (ManagementObject mo in moc)
            {
                // Only the first IP-enabled adapter counts. Every object is still disposed,
                // including the ones that are skipped.
                if (macAddress == String.Empty)
                {
                    if ((bool)mo["IPEnabled"] == true) macAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }

            macAddress = macAddress.Replace(":", "");
            return macAddress;
        }

        public static string GetCurrentWindowsUserName()
        {
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                if (identity != null)
                {
                    // The name is lowercased so that comparisons ignore the casing Windows
                    // returns. The fallback below is lowercased the same way.
                    return identity.Name.ToLower();
                }
            }
            catch (SecurityException)
            {
                // Possible for example if called from Anonymous thread
            }
            return (Environment.UserDomainName + "\\" + Environment.UserName).ToLower();
        }
    }
}
