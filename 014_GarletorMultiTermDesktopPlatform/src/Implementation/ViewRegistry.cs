/*
 * Collects view descriptors from two sources, orders them, and creates views. One source is the
 * platform's ViewAttribute extension point; the other is the integration API view extensions built
 * by ExtensionsFactory. The registry also starts the integration API controllers.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using System;
    using System.Collections.Generic;
    using Core.PluginFramework;
    using Core.PluginFramework.Integration;
    using Core.PluginFramework.Util;
    using Garletor.Desktop.IntegrationApi.Extensions.Internal;
    using Garletor.MultiTerm.Desktop.Platform.Extensions;

    internal static class ViewRegistry
    {
        /// <summary>
        /// Builds a fresh array of new descriptors on every read, so descriptors and their cached
        /// conditions are not shared between reads. The combined list is then ordered by
        /// TopologicalSort.
        /// </summary>
        public static ViewDescriptor[] ViewDescriptors
        {
            get
            {                
                IExtensionPoint extensionPoint = StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<ViewAttribute>();
                var descriptors = new List<ViewDescriptor>(extensionPoint.Extensions.Count);
                foreach (IExtension extension in extensionPoint.Extensions)
                {
                    descriptors.Add(new ViewDescriptor(extension));
                }

                descriptors.AddRange(ExtensionsFactory.Create<Garletor.Desktop.IntegrationApi.Extensions.ViewAttribute, ViewDescriptor>());

                TopologicalSort<ViewDescriptor>.Sort(descriptors);

                return descriptors.ToArray();
            }
        }

        /// <summary>
        /// The extension is instantiated first. If that object is not an IView, the view returned
        /// comes from ExtensionsFactory instead, and the first object is not returned.
        /// </summary>
        public static IView CreateViewInstance(IExtension viewExtension)
        {
            var instance = viewExtension.CreateInstance();
            if (instance is IView)
            {
                return instance as IView;
            }
            else
            {
                return ExtensionsFactory.Create<IView>(viewExtension);
            }            
        }

        /// <summary>
        /// Builds the bound controllers and the controllers for integration API views; the objects
        /// created are not kept here.
        /// </summary>
        public static void InitializeIntegrationControllers()
        {
            ExtensionsFactory.Create<Garletor.Desktop.IntegrationApi.Extensions.Internal.BindControllerAttribute, IBindedController>();
            ExtensionsFactory.Create<Garletor.Desktop.IntegrationApi.Extensions.ViewAttribute, AbstractController>();
        }
    }
}
