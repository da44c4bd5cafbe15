using Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    /// <summary>
    /// Hands out a ConnectivityHandler, a delegating handler placed in the HTTP pipeline.
    /// </summary>
    public interface IConnectivityHandlerFactory
    {
        ConnectivityHandler MakeConnectivityHandler();
    }
}
