namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// A provider configuration that also tells whether an old license was upgraded.
    /// </summary>
    public interface ILicensingProviderConfigurationWithUpgrade : ILicensingProviderConfiguration
    {
        bool UpgradeLicense { get; set; }

        string UpgradeLicenseMessage1 { get; set; }

        string UpgradeLicenseMessage2 { get; set; }
    }
}
