/*
 * Hosts a WCF discovery service with a basic HTTP binding on a free local port and points
 * DiscoveryServiceClient at it. The client gets the base address with a trailing slash and is
 * expected to reach the service under DiscoveryService and list its endpoints. It must also turn a
 * typed SOAP fault into a ServiceException that carries the fault's error. A second test checks
 * that a port with no listener gives a CommunicationException.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using Garletor.Enterprise2.Platform.Contracts.Discovery;
using Garletor.Enterprise2.Studio.Platform.Client.Discovery;
using Xunit;

namespace Garletor.Services.Tests
{
    /// <summary>The server platform's client against a small discovery service on this machine.</summary>
    public class ServerClientTests
    {
        /// <summary>
        /// Single instance mode makes the host use this one object, so setting Error on it later
        /// changes the next answer.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private class DiscoveryService : IDiscoveryService
        {
            public ServiceError Error;

            public ServiceEndpointInfo[] GetServiceEndpoints()
            {
                if (Error != null)
                {
                    // The fault carries the whole error as its detail, so the client can pass its
                    // code on to the caller.
                    throw new FaultException<ServiceError>(Error, Error.Message);
                }
                return new[] { new ServiceEndpointInfo { Name = "ProjectServer", Address = new Uri("http://localhost/ProjectServer2017") } };
            }
        }

        /// <summary>
        /// Port 0 makes the operating system pick a free loopback port; the listener is stopped at
        /// once, so the port is only reported, not held.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void DiscoveryListsEndpointsAndHandsOnServiceErrors()
        {
            string baseAddress = "http://localhost:" + FreePort();
            var service = new DiscoveryService();
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(typeof(IDiscoveryService), new BasicHttpBinding(), baseAddress + "/DiscoveryService");
            host.Open();
            try
            {
                using (var client = new DiscoveryServiceClient(baseAddress + "/"))
                {
                    var endpoint = Assert.Single(client.GetServiceEndpoints());
                    Assert.Equal("/ProjectServer2017", endpoint.Address.AbsolutePath);

                    service.Error = new ServiceError { ErrorCode = "E1", Message = "no access" };
                    var error = Assert.Throws<ServiceException>(() => client.GetServiceEndpoints());
                    Assert.Equal("E1", error.Error.ErrorCode);
                    Assert.Equal("no access", error.Message);
                }
            }
            finally
            {
                // The host is closed in finally so the port is released even when an assertion
                // fails.
                host.Close();
            }
        }

        [Fact]
        public void UnreachableServerFailsWithCommunicationError()
        {
            using (var client = new DiscoveryServiceClient("http://localhost:" + FreePort()))
            {
                // ThrowsAny also accepts types derived from CommunicationException, not only that
                // exact type.
                Assert.ThrowsAny<CommunicationException>(() => client.GetServiceEndpoints());
            }
        }
    }
}
