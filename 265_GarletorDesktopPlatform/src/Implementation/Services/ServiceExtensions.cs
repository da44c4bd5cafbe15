/*
 * Registers plugin-provided services into a service context by scope. The first call reads every
 * extension of the service extension point, wraps each in a ServiceDescriptor and groups them by
 * scope in a cached dictionary; later calls reuse that cache. Registration adds one factory per
 * descriptor, keyed by its service interface type.
 */
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Services;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	internal static class ServiceExtensions
	{
		private static Dictionary<ServiceScope, List<ServiceDescriptor>> _lazyServiceDescriptors;

		public static void RegisterPluginServices(IServiceContext context, ServiceScope scope)
		{
			List<ServiceDescriptor> services;
			// A scope with no descriptors registers nothing.
			if (ServiceDescriptors.TryGetValue(scope, out services))
			{
				foreach( var service in services)
				{
					context.RegisterServiceFactory(service.ServiceInterfaceType, service);
				}
			}
		}

		private static Dictionary<ServiceScope, List<ServiceDescriptor>> ServiceDescriptors
		{
			get
			{
				if (_lazyServiceDescriptors == null)
				{
					_lazyServiceDescriptors = new Dictionary<ServiceScope, List<ServiceDescriptor>>();

					var extensionPoint = PluginManagement.StudioPluginManager.PluginRegistry.GetExtensionPoint<ServiceAttribute>();
					foreach (IExtension extension in extensionPoint.Extensions)
					{
						ServiceDescriptor descriptor = new ServiceDescriptor(extension);

						List<ServiceDescriptor> list;
						// Creates the list for a scope the first time that scope is seen.
						if(!_lazyServiceDescriptors.TryGetValue(descriptor.Scope, out list))
						{
							list = new List<ServiceDescriptor>();
							_lazyServiceDescriptors[descriptor.Scope] = list;
						}
						list.Add(descriptor);
					}
				}
				return _lazyServiceDescriptors;
			}
		}
	}
}
