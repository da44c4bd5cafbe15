using System;
using System.ServiceModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;

namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// Base of the clients of one terminology server service: a channel to the base address plus the service's path,
    /// over HTTP(S) SOAP, signed in with the credentials given or kept in the identity cache for that server (a
    /// Windows user with the Windows account). Callers take a proxy per call, translate the service's faults, and
    /// clean the channel up after it.
    /// </summary>
    public abstract class IssuedTokenClientBase<TChannel> : IDisposable where TChannel : class
    {
        private readonly IdentityInfoCache _identityCache;
        private readonly UserCredentials _credentials;
        private readonly object _sync = new object();
        private ChannelFactory<TChannel> _channelFactory;

        protected IssuedTokenClientBase(IdentityInfoCache identityCache, string servicePath, string baseAddress, UserCredentials credentials, bool useCompression)
        {
            _identityCache = identityCache;
            _credentials = credentials;
            ServicePath = servicePath;
            BaseAddress = baseAddress;
            UseCompression = useCompression;
        }

        public string BaseAddress { get; }

        public string ServicePath { get; }

        public bool UseCompression { get; }

        /// <summary>
        /// The service's address: the base address and the service path.
        /// </summary>
        public Uri ServiceAddress => new Uri((BaseAddress ?? string.Empty).TrimEnd('/') + ServicePath);

        /// <summary>
        /// The credentials given to the client, else those the user signed in to the server with; null for an
        /// anonymous client.
        /// </summary>
        protected UserCredentials Credentials => _credentials ?? _identityCache?.GetUserCredentials(BaseAddress);

        protected TChannel GetProxy()
        {
            lock (_sync)
            {
                if (_channelFactory == null || _channelFactory.State == CommunicationState.Faulted)
                {
                    _channelFactory = CreateChannelFactory();
                }
                return _channelFactory.CreateChannel();
            }
        }

        private ChannelFactory<TChannel> CreateChannelFactory()
        {
            Uri address = ServiceAddress;
            UserCredentials credentials = Credentials;
            bool secure = address.Scheme == Uri.UriSchemeHttps;
            var binding = new BasicHttpBinding(secure ? BasicHttpSecurityMode.Transport
                    : credentials != null ? BasicHttpSecurityMode.TransportCredentialOnly : BasicHttpSecurityMode.None)
            {
                MaxReceivedMessageSize = int.MaxValue,
            };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            var factory = new ChannelFactory<TChannel>(binding, new EndpointAddress(address));
            if (credentials != null)
            {
                if (credentials.UserType == UserManagerTokenType.Windows)
                {
                    binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
                }
                else
                {
                    binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
                    factory.Credentials.UserName.UserName = credentials.UserName;
                    factory.Credentials.UserName.Password = credentials.Password;
                }
            }
            return factory;
        }

        /// <summary>
        /// A fault with the service's error detail becomes a <see cref="ServiceException"/> carrying it.
        /// </summary>
        protected Exception ProcessServiceException(FaultException<ServiceError> ex)
        {
            return new ServiceException(ex.Detail, ex);
        }

        /// <summary>
        /// A fault that says the server does not offer the operation means the service is not available there;
        /// any other fault becomes a <see cref="ServiceException"/> with its message.
        /// </summary>
        protected Exception ProcessServiceException(FaultException ex)
        {
            var subCode = ex.Code?.SubCode?.Name;
            if (subCode == "ActionNotSupported" || subCode == "DestinationUnreachable" || subCode == "EndpointUnavailable")
            {
                return CreateServiceNotAvailableException(ex);
            }
            return new ServiceException(new ServiceError { Message = ex.Message }, ex);
        }

        protected virtual ServiceNotAvailableException CreateServiceNotAvailableException(FaultException innerException)
        {
            return new ServiceNotAvailableException(string.Format("The service {0} is not available on the server {1}.", ServicePath, BaseAddress), innerException);
        }

        /// <summary>
        /// Tells whether the channel a call failed on must be aborted: after a communication failure or a timeout
        /// it is unusable; after a fault the service answered, it can be closed as usual.
        /// </summary>
        protected bool ProcessException(Exception ex)
        {
            return (ex is CommunicationException && !(ex is FaultException)) || ex is TimeoutException;
        }

        protected void CleanupChannel(ICommunicationObject channel, bool abort)
        {
            if (channel == null)
            {
                return;
            }
            if (abort || channel.State == CommunicationState.Faulted)
            {
                channel.Abort();
                return;
            }
            try
            {
                channel.Close();
            }
            catch (CommunicationException)
            {
                channel.Abort();
            }
            catch (TimeoutException)
            {
                channel.Abort();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            lock (_sync)
            {
                if (_channelFactory != null)
                {
                    CleanupChannel(_channelFactory, false);
                    _channelFactory = null;
                }
            }
        }
    }
}
