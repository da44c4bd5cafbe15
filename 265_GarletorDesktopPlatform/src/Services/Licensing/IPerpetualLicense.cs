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
    }
}
