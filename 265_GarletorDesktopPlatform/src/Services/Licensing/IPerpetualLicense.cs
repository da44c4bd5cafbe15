using System.Collections.Generic;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.UI;

namespace Garletor.Desktop.Platform.Services.Licensing
{
    /// <summary>
    /// The licence a licence file or licence server grants, without a subscription.
    /// </summary>
    public interface IPerpetualLicense : IFeatureBasedLicense, ISupportTerminalServices
    {
        /// <summary>
        /// True when a valid licence is in force.
        /// </summary>
        bool Authorised { get; }

        bool IsTrial { get; }

        bool IsExpress { get; }

        bool IsFreelance { get; }

        bool IsProfessional { get; }

        string LicenseDescription { get; }

        int GetTrialDaysRemaining();

        void Initialize();

        void Uninitialize();

        /// <summary>
        /// How the licensing dialog is set up: its help and its owner.
        /// </summary>
        LicensingFormConfiguration GetLicensingFormConfiguration();

        /// <summary>
        /// The dialog in which the user activates the licence or connects to a licence server.
        /// </summary>
        ILicensingDialog GetLicensingDialog(LicensingFormConfiguration formConfiguration, IList<CustomStatusPage> customPages = null);
    }
}
