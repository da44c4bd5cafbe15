/*
 * Checks UnqualifiedServerUriProvider. An address whose scheme carries the project server prefix
 * comes back with the prefix removed and its port and path kept. Any other address raises
 * InvalidOperationException, and the exception's message names that address.
 */
using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// Project server addresses ("ps." schemes) and the server addresses they stand for.
    /// </summary>
    public class UnqualifiedServerUriTests
    {
        [Fact]
        public void A_project_server_address_loses_its_prefix_and_other_addresses_are_refused()
        {
            var provider = new UnqualifiedServerUriProvider();

            Assert.Equal(new Uri("https://gs.example:8443/x"), provider.GetUnqualifiedServerUri(new Uri("PS.https://gs.example:8443/x")));
            var refused = Assert.Throws<InvalidOperationException>(() => provider.GetUnqualifiedServerUri(new Uri("https://gs.example/")));
            Assert.Contains("https://gs.example/", refused.Message);
        }
    }
}
