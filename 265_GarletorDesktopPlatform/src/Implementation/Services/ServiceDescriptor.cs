namespace Garletor.Desktop.Platform.Implementation.Services
{
    using System;
    using System.Reflection;

    using Microsoft.Win32;

    using Garletor.Core.PluginFramework;

    using Garletor.Desktop.Platform.Services;
    using Garletor.Desktop.Platform;

    /// <summary>
    /// A service descriptor describes the service plugin implementation.
    /// </summary>
    /// <remarks>
    /// The ServiceDescriptor stores the information about the serice type, scope
    /// and the list of supported services. When the service is on demand
    /// the ServiceDescriptor gets a new instance of the service type.
    /// </remarks>
    internal class ServiceDescriptor : IServiceFactory
    {
        /// <summary>
        /// The extension supplies both the ServiceAttribute metadata and the implementation type.
        /// </summary>
        private IExtension _extension;
        private ServiceScope _scope;
        private string _viewId;

        private Type _lazyInterfaceType;

        /// <summary>
        /// Initializes a new instance of the service descriptor class.
        /// </summary>
        /// <param name="extension">plugin extension that is responsible for the service implemenation.</param>
        public ServiceDescriptor(IExtension extension)
        {
            _extension = extension;

            // get the plugin information from the extension.
            ServiceAttribute attribute = (ServiceAttribute)_extension.ExtensionAttribute;

            _scope = attribute.Scope;

            // isolate the view id from non assigned ids.
            if (attribute.ViewId != null && attribute.ViewId.Length > 0)
            {
                _viewId = attribute.ViewId;
            }
        }

        /// <summary>
        /// Gets the service scope.
        /// </summary>
        public ServiceScope Scope
        {
            get { return _scope; }
        }

        /// <summary>
        /// Gets the view id.
        /// </summary>
        public string ViewId
        {
            get { return _viewId; }
        }

        /// <summary>
        /// Gets the service interface type that this service plugin exposes.
        /// </summary>
        public Type ServiceInterfaceType
        {
            get
            {
                if (_lazyInterfaceType == null)
                {
                    // This is resolved on first access and cached. The result is not
                    // thread-guarded, but computing it twice gives the same value.
                    _lazyInterfaceType = FindServiceInterface(_extension.ExtensionType);
                }

                return _lazyInterfaceType;
            }
        }

        /// <summary>
        /// Unlike ServiceContext's version, this returns typeof(IService) instead of null when no
        /// specific interface exists. RegisterServiceFactory accepts that, because IService is
        /// itself a service interface.
        /// </summary>
        private static Type FindServiceInterface(Type implementationType)
        {
            Type[] interfaceTypes = implementationType.GetInterfaces();

            Type serviceInterfaceType = typeof(IService);

            foreach (Type t in interfaceTypes)
            {
                if (serviceInterfaceType.IsAssignableFrom(t))
                {
                    serviceInterfaceType = t;
                }
            }

            return serviceInterfaceType;
        }

        /// <summary>
        /// Creates the service interface by reflecting the implementing type.
        /// </summary>
        /// <returns>the service implementation.</returns>
        public IService CreateService()
        {
            // The implementation type needs a public parameterless constructor. A new instance is
            // created on every call.
            return (IService)Activator.CreateInstance(this.ServiceImplementationType);
        }

        private Type ServiceImplementationType
        {
            get
            {
                return _extension.ExtensionType;
            }
        }
    }
}
