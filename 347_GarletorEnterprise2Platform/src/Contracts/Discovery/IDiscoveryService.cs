using System.ServiceModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;

namespace Garletor.Enterprise2.Platform.Contracts.Discovery
{
    /// <summary>
    /// Lists the services a server offers; anyone may ask, without signing in.
    /// </summary>
    [ServiceContract(Name = "Discovery", Namespace = "http://garletor.com/platform/2010")]
    public interface IDiscoveryService
    {
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        ServiceEndpointInfo[] GetServiceEndpoints();
    }
}
