namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using Garletor.Core.PluginFramework;

    using Garletor.MultiTerm.Desktop.Platform.Services;

    /// <summary>
    /// Provides extension methods to the IServiceContext interface.
    /// </summary>
    internal static class ServiceExtensions
    {
        private class ServiceScopeRecord
        {
            private ServiceScope _scope;
            private string _viewId;

            public ServiceScopeRecord(ServiceScope scope, string viewId)
            {
                _scope = scope;
                // This applies the same empty-to-null rule as ServiceDescriptor, so lookup keys
                // match stored keys.
                if (viewId != null && viewId.Length > 0)
                {
                    _viewId = viewId;
                }
            }

            public override int GetHashCode()
            {
                // Null formats as empty, so (Desktop, null) hashes as "Desktop_". This stays
                // consistent with Equals, which compares the normalized view id.
                return String.Format(CultureInfo.InvariantCulture, "{0}_{1}", _scope.ToString(), _viewId).GetHashCode();
            }

            public override bool Equals(object obj)
            {
                ServiceScopeRecord record = obj as ServiceScopeRecord;
                if (record == null)
                    return false;

                return record._scope == _scope && record._viewId == _viewId;
            }
        }

        /// <summary>
        /// This static is built once per process from the plugin registry, so plugins loaded
        /// afterwards are never seen.
        /// </summary>
        private static Dictionary<ServiceScopeRecord, List<ServiceDescriptor>> _lazyServiceDescriptors;

        /// <summary>
        /// Registers plugins services for the service context.
        /// </summary>
        /// <param name="context">the service context to register.</param>
        /// <remarks>
        /// Plugin services are registered only when they don't already exist in the current context. This
        /// is needed because the view plugin services are registered after the desktop plugin services
        /// so when registering the desktop plugins services the view plugin services are skipped.
        /// </remarks>
        public static void RegisterPluginServices(this IServiceContext context, ServiceScope scope)
        {
            RegisterPluginServices(context, scope, null);
        }

        /// <summary>
        /// Registers plugins services for the service context.
        /// </summary>
        /// <param name="context">the service context to register.</param>
        /// <param name="viewId">the view id to match for services.</param>
        /// <remarks>
        /// Plugin services are registered only when they don't already exist in the current context. This
        /// is needed because the view plugin services are registered after the desktop plugin services
        /// so when registering the desktop plugins services the view plugin services are skipped.
        /// </remarks>
        public static void RegisterPluginServices(this IServiceContext context, string viewId)
        {
            RegisterPluginServices(context, ServiceScope.View, viewId);
        }

        /// <summary>
        /// Registers plugins services for the service context.
        /// </summary>
        /// <param name="context">the service context to register.</param>
        /// <param name="scope">the scope to match for services.</param>
        /// <param name="viewId">the view id to match for services.</param>
        /// <remarks>
        /// Plugin services are registered only then they don't already exist in the current context. This
        /// is needed because the view plugin services are registered after the desktop plugin services
        /// so when registering the desktop plugins services the view plugin services are skipped.
        /// </remarks>
        public static void RegisterPluginServices(this IServiceContext context, ServiceScope scope, string viewId)
        {
            // first check for exact match
            ServiceScopeRecord record = new ServiceScopeRecord(scope, viewId);
            List<ServiceDescriptor> descriptors;
            List<Type> exactTypes = new List<Type>();
            if (ServiceDescriptors.TryGetValue(record, out descriptors))
            {
                foreach (ServiceDescriptor descriptor in descriptors)
                {
                    // Each factory call replaces any factory already registered for the interface.
                    context.RegisterServiceFactory(descriptor.ServiceInterfaceType, new PluginServiceFactory(descriptor)); 
                    exactTypes.Add(descriptor.ServiceInterfaceType);
                }
            }

            // then check for non assigned view ids
            if (viewId != null)
            {
                ServiceScopeRecord nonAssignedRecord = new ServiceScopeRecord(scope, null);
                if (ServiceDescriptors.TryGetValue(nonAssignedRecord, out descriptors))
                {
                    foreach (ServiceDescriptor descriptor in descriptors)
                    {
                        if (exactTypes.Contains(descriptor.ServiceInterfaceType))
                            continue;
                        context.RegisterServiceFactory(descriptor.ServiceInterfaceType, new PluginServiceFactory(descriptor)); 
                    }
                }
            }
        }

        private static Dictionary<ServiceScopeRecord, List<ServiceDescriptor>> ServiceDescriptors
        {
            get
            {
                // This check-then-build is not locked, so concurrent first access can build the
                // dictionary twice or expose it half-filled.
                if(_lazyServiceDescriptors == null)
                {
                    _lazyServiceDescriptors = new Dictionary<ServiceScopeRecord, List<ServiceDescriptor>>();

                    IExtensionPoint extensionPoint = PluginManager.DefaultPluginRegistry.GetExtensionPoint<ServiceAttribute>();

                    foreach (IExtension extension in extensionPoint.Extensions)
                    {
                        ServiceDescriptor descriptor =  new ServiceDescriptor(extension);
                        ServiceScopeRecord scopeRecord = new ServiceScopeRecord(descriptor.Scope, descriptor.ViewId);
                        List<ServiceDescriptor> list;
                        if (!_lazyServiceDescriptors.TryGetValue(scopeRecord, out list))
                        {
                            list = new List<ServiceDescriptor>();
                            _lazyServiceDescriptors[scopeRecord] = list;
                        }
                        list.Add(descriptor);
                    }
                }
		
                return _lazyServiceDescriptors;
            }
        }
    }
}
