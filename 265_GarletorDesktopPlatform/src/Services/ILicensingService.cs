namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// The application's licence checks as a service: whether a licensed feature is on, the licence in
    /// use, the check at start-up and the licence dialog.
    /// </summary>
    public interface ILicensingService : IService
    {
        bool IsFeatureActive(string feature);

        string LicenseName { get; }

        /// <summary>
        /// The most target languages a project may have; null for no limit.
        /// </summary>
        int? MaxTargetLanguages { get; }

        /// <summary>
        /// The most translation units a translation memory may hold; null for no limit.
        /// </summary>
        int? MaxTranslationUnits { get; }

        /// <summary>
        /// Checks the licence at start-up; false when the application may not run.
        /// </summary>
        bool StartupLicenseCheck(bool showDialog);

        void ShowLicenseDialog();
    }
}
