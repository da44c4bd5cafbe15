namespace Garletor.Platform.Interfaces.Licensing
{
    /// <summary>
    /// The application's licence, whichever of a perpetual licence or a subscription grants it.
    /// </summary>
    public interface IStudioLicense
    {
        bool HasDomainExecutionLicenceCheckFailed { get; }

        bool IsExpress { get; }

        bool IsFreelance { get; }

        bool IsProfessional { get; }

        bool IsSubscription { get; }

        /// <summary>
        /// The name of the licence in use; empty when no licence is authorized.
        /// </summary>
        string LicenseName { get; }

        int? MaxTargetLanguages { get; }

        void Cleanup();

        void Initialize();

        void InitializeViaApi();

        bool IsFeatureActive(string feature);

        bool IsLicenseAuthorized();

        bool IsLicenseValidForCurrentMachine();

        void RefreshTelemetryData();

        void ReleaseLicense();

        void ResetLicenseValidationForCurrentMachine();
    }
}
