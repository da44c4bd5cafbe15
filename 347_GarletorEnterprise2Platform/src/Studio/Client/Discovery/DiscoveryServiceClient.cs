/*
 * Fetches the list of service endpoints a server offers. The base client gets no identity cache
 * and no credentials, so its Credentials are always null and the channel signs in with nothing,
 * over plain HTTP or, for https, transport security alone. Each call takes a fresh proxy and turns
 * faults into the base client's exceptions. The finally block then closes or aborts the proxy.
 */
using System;
using System.ServiceModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using Garletor.Enterprise2.Platform.Contracts.Discovery;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;

namespace Garletor.Enterprise2.Studio.Platform.Client.Discovery
{
    /// <summary>
    /// Asks a server, without signing in, which services it offers.
    /// </summary>
    public class DiscoveryServiceClient : IssuedTokenClientBase<IDiscoveryService>
    {
        private const string SERVICE_PATH = "/DiscoveryService";

        public DiscoveryServiceClient(string baseAddress)
            : base(null, SERVICE_PATH, baseAddress)
        {
        }

        public ServiceEndpointInfo[] GetServiceEndpoints()
        {
            IDiscoveryService proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                // A null answer from the service becomes an empty array, so callers never get
                // null.
                return proxy.GetServiceEndpoints() ?? new ServiceEndpointInfo[0];
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception converted = ProcessServiceException(ex);
                abort = ProcessException(converted);
                throw converted;
            }
            catch (FaultException ex)
            {
                Exception converted = ProcessServiceException(ex);
                abort = ProcessException(converted);
                throw converted;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }
    }
}
