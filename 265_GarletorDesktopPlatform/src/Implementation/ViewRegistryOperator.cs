/*
 * Builds the full list of views once, taking them from the main container, from plug-in views of
 * the public API and from view extensions. It orders them with the topological sorter and caches
 * the result in _allViews. The cached list feeds one shortcut action per view and the binding of
 * integration controllers, which are made only for views in that list. Later calls reuse the
 * cache, so views that become available after the first call are not seen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.Adapters;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.DI;
using MideLix.API.UI.View;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Implementation
{
    [ExcludeFromCodeCoverage]
    internal class ViewRegistryOperator : IViewRegistryOperator
    {
        private readonly IContainer _container;
        private readonly IPluginContainer _pluginContainer;
        private readonly ITopologicalSorter<ITopologicalSortable> _sorter;
        private readonly ILogger<ViewRegistryOperator> _logger;
        /// <summary>
        /// Null until GetViews completes once; after that it holds the sorted views.
        /// </summary>
        private IEnumerable<IView> _allViews;

        public ViewRegistryOperator(IContainer container, IPluginContainer pluginContainer, ITopologicalSorter<ITopologicalSortable> sorter, ILogger<ViewRegistryOperator> logger)
        {
            _container = container;
            _pluginContainer = pluginContainer;
            _sorter = sorter;
            _logger = logger;
        }

        public IEnumerable<IView> GetViews()
        {
            if (_allViews != null)
            {
                return _allViews;
            }

            var views = new List<IView>();

            views.AddRange(_container.GetAllInstancesFor<IView>());
            try
            {
                // One try wraps the whole loop, so if creating any public view throws, the views
                // already added stay and the remaining plug-in views are left out.
                var publicViews = _pluginContainer.GetAllInstancesFor<MideLix.API.UI.View.IView>();
                foreach (var publicView in publicViews)
                {
                    views.Add(new PublicSimpleViewAdapter(publicView));
                }
            }
            catch (Exception)
            {
                // plug-in views that cannot be created at this point are skipped
            }


            var viewExtensionPoint = StudioPluginManager.PluginRegistry.GetExtensionPoint<ViewAttribute>();
            foreach (var extension in viewExtensionPoint.Extensions)
            {
                // An extension without an Id is logged and skipped. A failure while creating a
                // view that has an Id ends GetViews with a StudioException, so nothing is cached.
                if (string.IsNullOrEmpty(extension.ExtensionAttribute.Id))
                {
                    _logger.LogError($"The {extension.ExtensionPoint.GetType()} must be decorated with a {extension.ExtensionAttribute.GetType().Name} attribute which has a valid Id property");
                    continue;
                }
                try
                {
                    var instance = ExtensionsFactory.Create<IView>(extension);
                    views.Add(instance);
                }
                catch (Exception ex)
                {
                    throw new StudioException($"Failed to get view instance of view '{extension.ExtensionAttribute.Id}'.", ex);
                }
            }

            // The views are passed to the sorter as ITopologicalSortable, so it decides their
            // final order, and Cast restores the IView element type.
            _allViews = _sorter.Execute(views).Cast<IView>();

            return _allViews;
        }

        public IEnumerable<IActionInfo> GetShortCutActionsForViews(IStudioWindow studioWindow, IEventAggregator eventAggregator, IMessageService messageService)
        {
            var shortCutActions = new List<IActionInfo>();
            var views = GetViews();
            foreach (var view in views)
            {
                // A new action list is built on each call, with one entry per cached view.
                var action = new ViewShortCutsActionInfo(view, studioWindow, eventAggregator, messageService);
                shortCutActions.Add(action);
            }
            return shortCutActions;
        }

        public void InitializeIntegrationControllers()
        {
            // Actions bound through BindActionAttribute are created first, before any controller.
            ExtensionsFactory.Create<BindActionAttribute, Garletor.Desktop.Platform.CommandBars.IAction>();
            // The controllers bound to the views: the extensions repository keeps them, where plug-ins get them. A
            // controller of a view the window doesn't have (its part waits, README) is left out.
            var viewIds = new HashSet<string>(GetViews().Select(view => view.Id));
            // Example: with views "A" and "B", a controller whose ViewId is "C" is never created.
            foreach (var extension in StudioPluginManager.PluginRegistry.GetExtensionPoint<BindControllerAttribute>().Extensions)
            {
                if (viewIds.Contains(((BindControllerAttribute)extension.ExtensionAttribute).ViewId))
                {
                    // The container the window was built from makes the controller, with what the module that registers
                    // it hands it.
                    var controller = _container.CanResolve(extension.ExtensionType) ? _container.GetInstance(extension.ExtensionType) : extension.CreateInstance();
                    ExtensionsFactory.Create<IBindedController>(extension, controller, null);
                }
            }
        }
    }
}
