using System.Collections.Generic;

namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// Settings of one licensing provider: which provider, and how it reaches a license server.
    /// </summary>
    public interface ILicensingProviderConfiguration
    {
        /// <summary>
        /// Id of the provider factory this configuration is for.
        /// </summary>
        string ProviderId { get; }

        string Name { get; set; }

        bool UseLicenseServer { get; set; }

        /// <summary>
        /// Name of the license server, remote or local.
        /// </summary>
        string LicenseServer { get; set; }

        /// <summary>
        /// Id of the edition to check out from the license server; null for none.
        /// </summary>
        string CheckedOutEdition { get; set; }

        /// <summary>
        /// The editions a license can be issued for.
        /// </summary>
        IList<LicenseEdition> AvailableEditions { get; }

        bool CanUpdateLicenseServerName();
    }
}
