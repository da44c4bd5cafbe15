/*
 * Factory keyed by the same provider id that SafeNetRMSProviderConfiguration reports. It casts the
 * configuration it is given, so a configuration of another type throws InvalidCastException.
 */
using Garletor.Common.Licensing.Provider.Core;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
    public class SafeNetRMSLicensingProviderFactory : ILicensingProviderFactory
    {
        public string ProviderId => SafeNetRMSProviderConfiguration.SafeNetRMSProviderId;

        public ILicensingProvider CreateLicensingProvider(ILicensingProviderConfiguration configuration, ILoggerFactory loggerFactory)
        {
            return new LicensingProvider((SafeNetRMSProviderConfiguration)configuration, loggerFactory);
        }
    }
}
