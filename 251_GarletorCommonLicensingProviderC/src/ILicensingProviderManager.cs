using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.Provider.Core
{
    public interface ILicensingProviderManager
    {
        /// <summary>
        /// Creates the provider for the configuration; null when no factory for it is registered.
        /// </summary>
        ILicensingProvider CreateProvider(ILicensingProviderConfiguration configuration, string preferredProviderId, ILoggerFactory loggerFactory);
    }
}
