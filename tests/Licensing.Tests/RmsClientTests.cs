/*
 * Tests that the RMS provider, built directly with one "pro" edition, gives a non-activated
 * license that never authorizes and refuses both activation and deactivation with a status code in
 * each message.
 */
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.Common.Licensing.Provider.SafeNetRMS;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Garletor.Licensing.Tests
{
    public class RmsClientTests
    {
        [Fact]
        public void TheRmsClientRefusesTheLicenseActivationAndDeactivation()
        {
            var configuration = new SafeNetRMSProviderConfiguration(ProviderTests.RegistryPath) { AvailableEditions = { new LicenseEdition { Id = "pro" } } };
            var provider = new LicensingProvider(configuration, NullLoggerFactory.Instance);

            var license = provider.GetProductLicense();
            Assert.False(license.Authorize());
            Assert.Equal(LicenseStatus.NotActivated, license.Status);

            var activation = Assert.Throws<LicensingProviderException>(() => provider.ActivateLicenseAsync("A-1234", 1).GetAwaiter().GetResult());
            var deactivation = Assert.Throws<LicensingProviderException>(() => provider.DeactivateLicenseAsync("PK-1", "A-1").GetAwaiter().GetResult());

            // Both messages must carry the status as eight uppercase hex digits in parentheses
            // after "status 0x".
            Assert.Matches(@"\(status 0x[0-9A-F]{8}\)", activation.Message);
            Assert.Matches(@"\(status 0x[0-9A-F]{8}\)", deactivation.Message);
        }
    }
}
