/*
 * Picks a registered factory by provider id and lets it build the licensing provider, so factories
 * have to be added to the shared list before any creation can succeed.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// Holds the registered provider factories and creates providers through them.
    /// </summary>
    public class LicensingProviderManager : ILicensingProviderManager
    {
        /// <summary>
        /// Shared instance whose factory list starts empty.
        /// </summary>
        public static LicensingProviderManager Instance { get; } = new LicensingProviderManager();

        public IList<ILicensingProviderFactory> LicensingProviderFactories { get; } = new List<ILicensingProviderFactory>();

        public ILicensingProvider CreateProvider(ILicensingProviderConfiguration configuration, string preferredProviderId, ILoggerFactory loggerFactory)
        {
            // A null or empty preferred id falls back to the configuration's own ProviderId; for
            // example, preferred null with configuration id "X" selects "X".
            var providerId = string.IsNullOrEmpty(preferredProviderId) ? configuration.ProviderId : preferredProviderId;
            // Ids are compared exactly and case-sensitively; with duplicate ids the first added
            // factory wins.
            var factory = LicensingProviderFactories.FirstOrDefault(f => f.ProviderId == providerId);
            // No matching factory yields null rather than an exception.
            return factory?.CreateLicensingProvider(configuration, loggerFactory);
        }
    }
}
