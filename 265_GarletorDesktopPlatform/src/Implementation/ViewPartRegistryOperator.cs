/*
 * Collects view part metadata from the main container and from the plug-in container, then builds
 * the view parts that belong to a given view. The metadata is read once and cached in
 * _viewPartMetadata; GetViewPartsFor fills that cache itself, so callers need not read
 * ViewPartMetadata first. Each call to GetViewPartsFor creates fresh instances, first for cached
 * metadata that matches the view id or the shared id, then for plug-in extensions whose layout
 * attributes target the view. Extension view parts get metadata built from their descriptor, with
 * flags that mark them as integration parts and show whether they dock in the center.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.Adapters;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.Integration;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.DI;
using MideLix.API.UI.View;

namespace Garletor.Desktop.Platform.Implementation
{
    internal class ViewPartRegistryOperator : IViewPartRegistryOperator
    {
        private readonly IContainer _container;
        private readonly IPluginContainer _pluginContainer;
        private List<IViewPartMetadata> _viewPartMetadata;
        /// <summary>
        /// Metadata whose TargetViewId equals this value is shown in every view.
        /// </summary>
        private readonly string _sharedViewId = "*";

        public ViewPartRegistryOperator(IContainer container, IPluginContainer pluginContainer)
        {
            _container = container;
            _pluginContainer = pluginContainer;
        }

        #region Implementation of IViewPartRegistryOperator

        /// <summary>
        /// Reading this property fills the cache on first access.
        /// </summary>
        public IEnumerable<IViewPartMetadata> ViewPartMetadata => LoadMetadata();

        #endregion

        private IEnumerable<IViewPartMetadata> LoadMetadata()
        {
            if (_viewPartMetadata != null)
            {
                return _viewPartMetadata;
            }

            _viewPartMetadata = new List<IViewPartMetadata>();

            var metadatas = _container.GetAllInstancesFor<IViewPartMetadata>();
            _viewPartMetadata.AddRange(metadatas);

            // Main container metadata is added as is. Plug-in metadata is a different API type, so
            // it is wrapped in an adapter and both kinds share one list.
            var metas = _pluginContainer.GetAllInstancesFor<IViewPartMetaData>();
            foreach (var meta in metas)
            {
                var metadataAdapter = new PublicViewPartMetadataAdapter(meta);
                _viewPartMetadata.Add(metadataAdapter);
            }

            return _viewPartMetadata;
        }

        #region Implementation of IViewPartRegistryOperator

        /// <summary>
        /// _viewPartMetadata is loaded here if ViewPartMetadata has not been read yet.
        /// </summary>
        public IEnumerable<IViewPart> GetViewPartsFor(string viewId)
        {
            var instances = new List<IViewPart>();
            // Called for its side effect, which guarantees _viewPartMetadata is not null before
            // the filter below runs.
            LoadMetadata();

            var foundViewPartMetadata = new List<IViewPartMetadata>();
            if (viewId == "ManagerView")
            {
                // notifications are not shown in the manager view
                foundViewPartMetadata =
                    _viewPartMetadata.Where(m => (m.TargetViewId == viewId || m.TargetViewId == _sharedViewId) && m.Id != "NotificationsViewPart").ToList();
            }
            else
            {
                // Example: with parts targeting "Editor", "*" and "Files", a call for "Editor"
                // keeps the first two.
                foundViewPartMetadata =
                    _viewPartMetadata.Where(m => m.TargetViewId == viewId || m.TargetViewId == _sharedViewId).ToList();
            }

            foreach (var viewPartMetadata in foundViewPartMetadata)
            {
                object instance = null;
                // Parts flagged as integration view parts are resolved from the plug-in container,
                // and all others from the main container.
                if (viewPartMetadata.Flags.HasFlag(ViewPartMetadataFlags.IntegrationViewPart))
                {
                    instance = _pluginContainer.GetInstance(viewPartMetadata.ViewPartType);
                }
                else
                {
                    instance = _container.GetInstance(viewPartMetadata.ViewPartType);
                }
                // The platform's own view part takes the metadata directly. A view part from the
                // public API is wrapped in PublicViewPartAdapter, which carries the metadata
                // instead. Any other result, including null, stops the whole call with an
                // exception.
                if (instance is IViewPart viewPart)
                {
                    viewPart.Metadata = viewPartMetadata;
                    instances.Add(viewPart);
                }
                else if (instance is MideLix.API.UI.View.IViewPart publicViewPart)
                {
                    var viewPartAdapter = new PublicViewPartAdapter(publicViewPart) { Metadata = viewPartMetadata };
                    instances.Add(viewPartAdapter);
                }
                else
                {
                    throw new Exception($"Creating instance for view part {viewPartMetadata.ViewPartType} failed");
                }
            }

            // Plug-in extensions are matched against the view id and created anew on every call;
            // they are never added to the metadata cache.
            var viewPartsExtensionPoint = StudioPluginManager.PluginRegistry.GetExtensionPoint<ViewPartAttribute>();
            foreach (var extension in viewPartsExtensionPoint.Extensions)
            {
                var targetViewsIds = GetTargetViewsIds(extension);
                // Unlike the cached metadata, there is no shared "*" fallback here: one of the
                // extension's layouts must name this exact view id.
                if (targetViewsIds.Contains(viewId))
                {
                    var descriptor = new Platform.Implementation.Integration.IntegrationViewPartDescriptor(extension);
                    if (string.IsNullOrEmpty(descriptor.Id))
                    {
                        throw new Exception($"The {nameof(ViewPartAttribute)} of the {extension.ExtensionType} has a null or empty Id property.");
                    }

                    var instance = GetFromDescriptor(descriptor, extension);

                    instances.Add(instance);
                }
            }

            return instances;
        }
        #endregion

        /// <summary>
        /// Uses the extension's own CreateInstance when its type already implements the platform
        /// view part; otherwise the extensions factory builds an IViewPart for it.
        /// </summary>
        private static IViewPart CreateInstance(IExtension extension)
        {
            if (typeof(IViewPart).IsAssignableFrom(extension.ExtensionType))
            {
                return extension.CreateInstance() as IViewPart;
            }

            return ExtensionsFactory.Create<IViewPart>(extension);
        }

        /// <summary>
        /// Each layout attribute must give a location type that carries a ViewAttribute, a
        /// BindControllerAttribute, or both, and with both that layout adds two ids. A missing
        /// location type, or a location with neither attribute, throws. An extension with no layout
        /// attributes gets an empty list and so matches no view.
        /// </summary>
        private static List<string> GetTargetViewsIds(IExtension viewPartExtension)
        {
            var targetViewsIds = new List<string>();

            var layouts = viewPartExtension.GetAuxiliaryExtensionAttributes<ViewPartLayoutAttribute>();

            foreach (var lay in layouts)
            {
                var targetLocation = lay.LocationByType;
                var hasValidLocation = false;
                if (targetLocation == null)
                    throw new Exception(
                        $"The {typeof(ViewPartAttribute).Name} of the {viewPartExtension.ExtensionType} must provide a value for the location type.");

                var locationViewAttribute = targetLocation.GetAttributeOrDefault<ViewAttribute>();
                if (locationViewAttribute != null)
                {
                    targetViewsIds.Add(locationViewAttribute.Id);
                    hasValidLocation = true;
                }

                var locationViewController = targetLocation.GetAttributeOrDefault<BindControllerAttribute>();
                if (locationViewController != null)
                {
                    targetViewsIds.Add(locationViewController.ViewId);
                    hasValidLocation = true;
                }

                if (!hasValidLocation)
                {
                    throw new InvalidOperationException($"The viewpart {viewPartExtension.ExtensionType} does not provide a valid location where it should be integrated.");
                }
            }
            return targetViewsIds;
        }

        /// <summary>
        /// Builds the view part and attaches metadata built from its descriptor; a null result from
        /// CreateInstance throws.
        /// </summary>
        private static IViewPart GetFromDescriptor(IntegrationViewPartDescriptor descriptor, IExtension extension)
        {
            var viewPart = CreateInstance(extension);

            if (viewPart == null)
            {
                throw new Exception("ViewPart CreateInstance failed.");
            }

            var dockingLayouts = new List<DockingViewPartLayoutInfo>(descriptor.Layouts.Count);
            bool containsCenterDock = false;
            for (var i = 0; i < descriptor.Layouts.Count; i++)
            {
                var layout = descriptor.Layouts[i];

                layout.TargetConfigurationId = descriptor.Layouts[i].TargetConfigurationId;
                dockingLayouts.Add(layout);

                // Example: layouts preferring Left and Center set containsCenterDock, so the flags
                // become IntegrationViewPart plus CenteredViewPart.
                if (layout.PreferredLocation == DockedLocation.Center)
                {
                    containsCenterDock = true;
                }
            }

            var flags = ViewPartMetadataFlags.IntegrationViewPart;

            if (containsCenterDock) { flags |= ViewPartMetadataFlags.CenteredViewPart; }

            // Parts without an icon fall back to the generic plug-in image.
            var metadata = new IntegrationViewPartMetadata(descriptor.Id, flags, dockingLayouts)
            {
                Title = descriptor.Name,
                Description = descriptor.Description,
                Icon = descriptor.Icon != null ? descriptor.Icon : ImageResources.Plugin
            };

            viewPart.Metadata = metadata;

            return viewPart;
        }
    }
}
