namespace Garletor.DesktopLicensing
{
    /// <summary>
    /// Help ID is passed around the internal UI components in case the UI wants to know 
    /// which activation option was selected to start its workflow.
    /// </summary>
    /// <remarks>
    /// End users can customise the UI or completely design their own UI and call these API. In this case, the UI should pass 
    /// any appropriate ID so that when the UI callback is executed, the helpID can be identified.
    /// </remarks>
    public enum LicensingHelpIDs : int
    {
        /// <summary>
        /// The numbering starts at 1 and each following entry counts up from it, so inserting or
        /// reordering entries changes the values of every later ID.
        /// </summary>
        LicenseStatusScreen = 1,
        AlternativeActivationOptions,
        ConnectionSettings,
        OfflineActivation,
        OfflineDeactivation,
        OnlineActivation,
        OnlineDeactivation,
        ViewDeactivationCertificate,
        LicenseServerConfiguration,
        BorrowLicense,
        BorrowLicenseStatusScreen
    }

    /// <summary>
    /// This interface is implemented by the application (UI) so that it can show licensing help in the custom UX.
    /// It becomes easier when the application and the custom licensing UI should closely work together.
    /// </summary>
    public interface ILicensingHelpProvider
    {
        /// <summary>
        /// Shows appropriate part of the help button pressed on the licensing UX e.g. on the status screen, and under the activation option.
        /// </summary>
        void ShowHelp(LicensingHelpIDs LicensingHelpID);
    }
}
