namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// What an application tells the license manager: the provider configuration, the provider it
    /// prefers and whether license servers may be used.
    /// </summary>
    public interface IApplicationLicensingProviderConfiguration
    {
        ILicensingProviderConfiguration Configuration { get; }

        /// <summary>
        /// Id of the provider to create; null takes the configuration's own provider.
        /// </summary>
        string PreferredProviderId { get; }

        bool EnableServerLicensing { get; }
    }
}
