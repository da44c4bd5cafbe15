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
        /// Checks the licence at start-up; false when the application may not run.
        /// </summary>
        bool StartupLicenseCheck(bool showDialog);

        void ShowLicenseDialog();
    }
}
