/*
 * Checks that the telemetry settings give a fixed local address, a service name, the configured
 * instance id and a named-pipe binding that encrypts and signs. It also checks that closing a real
 * client channel moves it to Closed, while Close on a contract object that is not a channel
 * returns without error.
 */
using System.Net.Security;
using System.ServiceModel;
using Garletor.Desktop.ProductTelemetrics.Client;
using Garletor.Desktop.ProductTelemetrics.Common;
using Garletor.Desktop.ProductTelemetrics.Contracts;
using Xunit;

namespace Garletor.Foundation.Tests
{
    public class TelemetryTests
    {
        [Fact]
        public void SettingsNameTheLocalServiceAndKeepTheConfiguredInstance()
        {
            Assert.Equal("net.pipe://localhost/Garletor/ProductTelemetrics/service/v1", Settings.GetLocalAddress());
            Assert.Equal("Garletor.ProductTelemetrics.v1", Settings.GetServiceName());
            // The instance id must equal the value configured for the test run.
            Assert.Equal("tests-instance", Settings.InstanceId);
            // SetUpLocalBinding returns a NetNamedPipeBinding, so the cast holds and its transport
            // protection can be read.
            Assert.Equal(ProtectionLevel.EncryptAndSign, ((NetNamedPipeBinding)Settings.SetUpLocalBinding()).Security.Transport.ProtectionLevel);
        }

        [Fact]
        public void ClientChannelIsClosedAndAnythingElseIsLeftAlone()
        {
            // Mono has no named-pipe channels, so the local client's factory is shown with an HTTP binding.
            var client = new ChannelFactory<IProductTelemetrics>(new BasicHttpBinding()).CreateChannel(new EndpointAddress("http://127.0.0.1:9/telemetrics"));

            client.Close();
            Assert.Equal(CommunicationState.Closed, ((ICommunicationObject)client).State);
            // NotAChannel implements the contract but not ICommunicationObject, so Close must
            // leave it alone without throwing.
            new NotAChannel().Close();
        }

        private class NotAChannel : IProductTelemetrics
        {
            public void AddTmTelemetrics(TmData tmData) { }
        }
    }
}
