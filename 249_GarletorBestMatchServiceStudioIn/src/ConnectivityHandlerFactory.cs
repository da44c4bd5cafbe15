/*
 * Creates a new ConnectivityHandler on each MakeConnectivityHandler call, giving it a typed logger
 * and the network connectivity, event aggregator and connection checker passed to the constructor,
 * plus a new ExceptionDecoder per handler. The factory holds no other state, so handlers share
 * those services and nothing else.
 */
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    /// <summary>
    /// Makes the connectivity handler the API clients send their requests through, over the program's connectivity
    /// status, events and connection check.
    /// </summary>
    public class ConnectivityHandlerFactory : IConnectivityHandlerFactory
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly INetworkConnectivity _networkConnectivity;
        private readonly IEventAggregator _eventAggregator;
        private readonly INetworkConnectionChecker _networkConnectionChecker;

        public ConnectivityHandlerFactory(ILoggerFactory loggerFactory, INetworkConnectivity networkConnectivity, IEventAggregator eventAggregator, INetworkConnectionChecker networkConnectionChecker)
        {
            _loggerFactory = loggerFactory;
            _networkConnectivity = networkConnectivity;
            _eventAggregator = eventAggregator;
            _networkConnectionChecker = networkConnectionChecker;
        }

        public ConnectivityHandler MakeConnectivityHandler()
        {
            // _loggerFactory is first dereferenced here, not in the constructor, so a null factory
            // only fails when a handler is made.
            return new ConnectivityHandler(_loggerFactory.CreateLogger<ConnectivityHandler>(), _networkConnectivity, _eventAggregator, _networkConnectionChecker, new ExceptionDecoder());
        }
    }
}
