using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// Creates the licensing provider of one licensing system.
    /// </summary>
    public interface ILicensingProviderFactory
    {
        string ProviderId { get; }

        ILicensingProvider CreateLicensingProvider(ILicensingProviderConfiguration configuration, ILoggerFactory loggerFactory);
    }
}
