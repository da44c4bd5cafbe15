namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// The licensing pages that have their own help topic.
    /// </summary>
    public enum LicensingHelpIDs
    {
        LicenseStatusScreen = 1,
        AlternativeActivationOptions,
        LicenseServerConfiguration
    }
}
