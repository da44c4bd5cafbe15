/*
 * Registry access for the license server that passes the current-user registry path to its base
 * class and adds no behaviour of its own.
 */
using Garletor.Common.Licensing.Provider.Core;

namespace Garletor.Common.Licensing.NetworkLicenseServer
{
    internal class NetworkLicenseServerRegistryAccess : LicenseRegistryAccess
    {
        public NetworkLicenseServerRegistryAccess(string currentUserRegistryPath)
            : base(currentUserRegistryPath)
        {
        }
    }
}
