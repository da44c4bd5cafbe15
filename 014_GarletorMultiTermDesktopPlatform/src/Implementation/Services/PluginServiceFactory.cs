/*
 * Adapts a ServiceDescriptor to IServiceFactory: each CreateService call is forwarded to the
 * descriptor given at construction, which builds the service instance.
 */
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    class PluginServiceFactory : IServiceFactory
    {
        private ServiceDescriptor _descriptor;
        public PluginServiceFactory(ServiceDescriptor descriptor)
        {
            _descriptor = descriptor;
        }

        #region IServiceFactory Members

        public IService CreateService()
        {
            return _descriptor.CreateService();
        }

        #endregion
    }
}
