/*
 * Gathers action and ribbon descriptors from several sources and turns them into command bar items
 * for a window, a view, a view part or a context menu. Both descriptor lists are loaded on first
 * use and then reused by this registry. Each Add call filters them by target site and creates
 * fresh items through the internal UI factory. It wraps each item with its location and passes the
 * lists to the command bars updater. Actions that are missing, filtered out or fail to build are
 * skipped, so the other items still appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using ActionAttribute = Garletor.Desktop.Platform.CommandBars.ActionAttribute;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
    /// <summary>
    /// Puts the actions and ribbon groups that the application and its plug-ins declare into the
    /// command bars they name: the ribbon's tabs and groups, the application menu, the quick
    /// access toolbar, the toolbar right of the ribbon tabs, and context menus. An item goes to the
    /// window's bars, or to the bars of the view or view part its site names.
    /// </summary>
    internal class CommandBarExtensionRegistry : ICommandBarRegistry
    {
        private readonly IActionRegistry _actionRegistry;
        private readonly IActionLocationDescriptorProvider _locationDescriptorProvider;
        private readonly IContainer _container;
        private readonly IActionService _actionService;
        private readonly IInternalUIFactory _internalUIFactory;
        private readonly ICommandBarsUpdater _commandBarsUpdater;
        private readonly IFunctionalityFilter _functionalityFilter;
        private readonly ILogger<CommandBarExtensionRegistry> _logger;
        /// <summary>
        /// Filled on the first read of ActionDescriptors and kept afterwards, so descriptors
        /// registered later are not seen.
        /// </summary>
        private List<IActionDescriptor> _lazyActionDescriptors;
        /// <summary>
        /// Filled on the first read of RibbonGroupDescriptors and kept afterwards.
        /// </summary>
        private List<IRibbonGroupDescriptor> _lazyRibbonGroupDescriptors;

        public CommandBarExtensionRegistry(IActionRegistry actionRegistry, IActionLocationDescriptorProvider locationDescriptorProvider,
            IContainer container, IActionService actionService, IInternalUIFactory internalUIFactory, ICommandBarsUpdater commandBarsUpdater,
            IFunctionalityFilter functionalityFilter, ILogger<CommandBarExtensionRegistry> logger)
        {
            _actionRegistry = actionRegistry;
            _locationDescriptorProvider = locationDescriptorProvider;
            _container = container;
            _actionService = actionService;
            _internalUIFactory = internalUIFactory;
            _commandBarsUpdater = commandBarsUpdater;
            _functionalityFilter = functionalityFilter;
            _logger = logger;
        }

        internal IEnumerable<IActionDescriptor> ActionDescriptors => _lazyActionDescriptors ?? (_lazyActionDescriptors = LoadActionDescriptors());

        /// <summary>
        /// Mixes the plug-in location descriptors with the integration descriptors and keeps only
        /// the ribbon groups. The action descriptors among them are picked up separately by
        /// LoadActionDescriptors.
        /// </summary>
        internal IEnumerable<IRibbonGroupDescriptor> RibbonGroupDescriptors => _lazyRibbonGroupDescriptors ?? (_lazyRibbonGroupDescriptors =
            _locationDescriptorProvider.GetPluginCommandBarItemDescriptors().Concat(IntegrationDescriptors).OfType<IRibbonGroupDescriptor>().ToList());

        /// <summary>
        /// The actions and ribbon groups plug-ins declare through the integration API, when the
        /// application has joined its descriptor provider.
        /// </summary>
        private IEnumerable<IPluginCommandBarItemDescriptor> IntegrationDescriptors =>
            _container.CanResolve(typeof(IPluginCommandBarItemsProvider))
                ? _container.GetInstance<IPluginCommandBarItemsProvider>().GetPluginDescriptors()
                : Enumerable.Empty<IPluginCommandBarItemDescriptor>();

        public void AddWindowCommandBarExtensions(IStudioWindow studioWindow)
        {
            AddExtensions(studioWindow, studioWindow.CommandBars, IsWindowSite);
        }

        public void AddViewCommandBarExtensions(IView view, IStudioWindow studioWindow)
        {
            // Items aimed at a view and items aimed at a view type are both matched against this
            // view's Id.
            AddExtensions(studioWindow, view.CommandBars,
                d => (d.TargetCommandBarSiteType == PluginTargetCommandBarSiteType.View || d.TargetCommandBarSiteType == PluginTargetCommandBarSiteType.ViewTypeSpecific)
                    && d.TargetCommandBarSiteId == view.Id);
        }

        public void AddViewPartCommandBarExtensions(IStudioWindow studioWindow, IViewPart viewPart, IView dockingView = null)
        {
            // The metadata id is preferred when present. Otherwise the view part's own Id is
            // matched against the descriptors' site id.
            var id = viewPart.Metadata?.Id ?? viewPart.Id;
            AddExtensions(studioWindow, viewPart.ViewPartSite.CommandBars,
                d => d.TargetCommandBarSiteType == PluginTargetCommandBarSiteType.ViewPart && d.TargetCommandBarSiteId == id);
        }

        public void AddCommandBarExtensionsForAllViews(IStudioWindow window)
        {
            // Each view in the window gets its own items, created by separate
            // AddViewCommandBarExtensions calls.
            foreach (var view in window.Views.Values)
            {
                AddViewCommandBarExtensions(view, window);
            }
        }

        public void AddContextMenuExtensions(IContextMenu contextMenu, IStudioWindow window)
        {
            var wrappers = new List<CommandBarItemWrapper>();
            foreach (var descriptor in ActionDescriptors)
            {
                // Only actions can go into context menus. An action with two locations for this
                // menu gets two separately created items.
                foreach (var location in descriptor.ContextMenuLocations.Where(l => l.ContextMenuId == contextMenu.Id))
                {
                    var item = CreateActionItem(window, descriptor.Id);
                    if (item != null)
                    {
                        wrappers.Add(new CommandBarItemWrapper(item, location, true));
                    }
                }
            }

            // Called even when the list is empty.
            _commandBarsUpdater.UpdateCommandBarItems(wrappers, contextMenu);
        }

        /// <summary>
        /// Window-level items are those for the window itself and those that name no view (or a view's type) or
        /// view part.
        /// </summary>
        private static bool IsWindowSite(IPluginCommandBarItemDescriptor descriptor)
        {
            // Any site type other than the four excluded ones, including values not named here,
            // counts as window-level.
            var siteType = descriptor.TargetCommandBarSiteType;
            return siteType != PluginTargetCommandBarSiteType.View && siteType != PluginTargetCommandBarSiteType.ViewPart
                && siteType != PluginTargetCommandBarSiteType.ViewPartCommandBarProvider && siteType != PluginTargetCommandBarSiteType.ViewTypeSpecific;
        }

        private void AddExtensions(IStudioWindow window, ICommandBars commandBars, Func<IPluginCommandBarItemDescriptor, bool> isForSite)
        {
            // Returning here happens before any descriptors are read, so the lazy lists are not
            // loaded and the updater is not called.
            if (commandBars == null)
            {
                return;
            }

            var applicationMenuItems = new List<CommandBarItemWrapper>();
            var quickAccessToolbarItems = new List<CommandBarItemWrapper>();
            var rightSideToolbarItems = new List<CommandBarItemWrapper>();
            var ribbonTabItems = new List<CommandBarItemWrapper>();
            var ribbonGroupItems = new List<CommandBarItemWrapper>();

            // The plug-ins' ribbon tabs the plug-in registry lists, each filled by its plug-in.
            foreach (var descriptor in PluginExtensions<PluginRibbonTabAttribute>().Select(e => new PluginRibbonTabDescriptor(e)).Where(d => isForSite(d)))
            {
                foreach (var location in descriptor.RibbonTabLocationAttributes)
                {
                    // Creation is deferred into AddPluginItem so that its try/catch covers
                    // building and filling the tab. Each location gets a new tab.
                    AddPluginItem(descriptor.Id, () => new PluginRibbonTab(window, descriptor, null).Tab, ribbonTabItems,
                        item => new CommandBarItemWrapper(item, location.Path, location.InsertBefore, location.InsertAfter, true));
                }
            }

            // The groups come first, so that the actions placed in them find them.
            foreach (var descriptor in PluginExtensions<PluginRibbonGroupAttribute>().Select(e => new PluginRibbonGroupDescriptor(e)).Where(d => isForSite(d)))
            {
                foreach (var location in descriptor.RibbonGroupsLocationAttributes)
                {
                    AddPluginItem(descriptor.Id, () => new PluginRibbonGroup(window, descriptor, null).Group, ribbonGroupItems,
                        item => new CommandBarItemWrapper(item, location.Path, location.InsertBefore, location.InsertAfter, true));
                }
            }
            // CreateRibbonGroup runs outside the try/catch used for plug-in groups, so an
            // exception here propagates out of AddExtensions before the updater runs.
            foreach (var descriptor in RibbonGroupDescriptors.Where(d => isForSite(d)))
            {
                foreach (var location in descriptor.RibbonGroupLocations)
                {
                    var group = _internalUIFactory.CreateRibbonGroup(window, descriptor.Id, descriptor.Name);
                    ribbonGroupItems.Add(new CommandBarItemWrapper(group, location, true));
                }
            }

            // One item is created per location. An action placed in a ribbon group and in the
            // quick access toolbar gets two items.
            foreach (var descriptor in ActionDescriptors.Where(d => isForSite(d)))
            {
                foreach (var location in descriptor.RibbonGroupLocations)
                {
                    AddActionItem(window, descriptor.Id, ribbonGroupItems, item => new CommandBarItemWrapper(item, location, true));
                }
                foreach (var location in descriptor.RibbonApplicationMenuLocations)
                {
                    AddActionItem(window, descriptor.Id, applicationMenuItems, item => new CommandBarItemWrapper(item, location.Path, location.InsertBefore, location.InsertAfter, true));
                }
                foreach (var location in descriptor.RibbonQuickAccessToolbarLocations)
                {
                    // The path is empty for both toolbars, so only InsertBefore and InsertAfter
                    // position these items.
                    AddActionItem(window, descriptor.Id, quickAccessToolbarItems, item => new CommandBarItemWrapper(item, string.Empty, location.InsertBefore, location.InsertAfter, true));
                }
                foreach (var location in descriptor.RibbonRightSideTabItemsToolbarLocations)
                {
                    AddActionItem(window, descriptor.Id, rightSideToolbarItems, item => new CommandBarItemWrapper(item, string.Empty, location.InsertBefore, location.InsertAfter, true));
                }
            }

            // All five lists are passed in a single call, including empty ones.
            _commandBarsUpdater.UpdateCommandBars(commandBars, applicationMenuItems, quickAccessToolbarItems, rightSideToolbarItems,
                ribbonTabItems, ribbonGroupItems);
        }

        /// <summary>
        /// A plug-in's tab or group that fails to be made (or filled) is left out; the other items are still placed.
        /// </summary>
        private void AddPluginItem(string id, Func<ICommandBarItem> create, List<CommandBarItemWrapper> wrappers, Func<ICommandBarItem, CommandBarItemWrapper> wrap)
        {
            try
            {
                // Both the creation and the wrapping run inside the try, so a failure in either is
                // logged and only this item is dropped.
                wrappers.Add(wrap(create()));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "The ribbon item {Id} could not be added to the command bars.", id);
            }
        }

        private static IEnumerable<IExtension> PluginExtensions<T>() where T : ExtensionAttribute
        {
            // Without a plug-in registry no plug-in tabs or groups are placed.
            return StudioPluginManager.PluginRegistry?.GetExtensionPoint<T>().Extensions ?? Enumerable.Empty<IExtension>();
        }

        private void AddActionItem(IStudioWindow window, string actionId, List<CommandBarItemWrapper> wrappers, Func<ICommandBarItem, CommandBarItemWrapper> wrap)
        {
            var item = CreateActionItem(window, actionId);
            if (item != null)
            {
                wrappers.Add(wrap(item));
            }
        }

        /// <summary>
        /// Null for an action that is unknown, filtered out or fails to be made; the other items
        /// are still placed.
        /// </summary>
        private ICommandBarItem CreateActionItem(IStudioWindow window, string actionId)
        {
            try
            {
                var actionInfo = _actionService.Actions[actionId];
                // A missing info or an action that is not yet set both give null here. For a
                // dynamic action, that means one whose action was never created.
                var action = actionInfo?.Action;
                if (action == null || !_functionalityFilter.IsActionAvailable(action))
                {
                    return null;
                }

                // An action with a popup gets the popup variant of the command bar item. Every
                // other action gets a plain one.
                return action is IActionWithPopup actionWithPopup
                    ? _internalUIFactory.CreateCommandBarActionWithPopup(window, actionWithPopup)
                    : (ICommandBarItem)_internalUIFactory.CreateCommandBarAction(window, action);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "The action {ActionId} could not be added to the command bars.", actionId);
                return null;
            }
        }

        private List<IActionDescriptor> LoadActionDescriptors()
        {
            var descriptors = new List<IActionDescriptor>();
            // Descriptors are appended from four sources in turn: the action registry, container
            // metadata, integration descriptors and the plug-in registry. Ids are not merged, so
            // an id from two sources gives two descriptors and places its items twice.
            descriptors.AddRange(_actionRegistry.GetActionDescriptors().OfType<IActionDescriptor>());

            foreach (var metaData in _container.GetAllInstancesFor<IActionMetaData>())
            {
                // Null Locations give an empty list. Each location is then sorted by its runtime
                // type into one of the five lists, and a location of any other type is dropped.
                var locations = metaData.Locations?.ToList() ?? new List<IActionLocation>();
                var descriptor = new ActionDescriptor
                {
                    Id = metaData.Id,
                    TargetCommandBarSiteType = metaData.TargetCommandBarSiteType,
                    TargetCommandBarSiteId = metaData.TargetCommandBarSiteId
                };
                descriptor.ContextMenuLocations.AddRange(locations.OfType<ContextMenulocation>());
                descriptor.RibbonGroupLocations.AddRange(locations.OfType<RibbonGroupLocation>());
                descriptor.RibbonApplicationMenuLocations.AddRange(locations.OfType<RibbonApplicationMenuLocation>());
                descriptor.RibbonQuickAccessToolbarLocations.AddRange(locations.OfType<RibbonQuickAccessToolbarLocationAttribute>());
                descriptor.RibbonRightSideTabItemsToolbarLocations.AddRange(locations.OfType<RibbonRightSideTabItemsToolbarLocationAttribute>());
                descriptors.Add(descriptor);
            }

            descriptors.AddRange(IntegrationDescriptors.OfType<IActionDescriptor>());

            var registry = StudioPluginManager.PluginRegistry;
            if (registry != null)
            {
                // Only the plug-in registry's ActionAttribute extensions are read here. Their
                // location attributes are converted by CreateDescriptor.
                foreach (var extension in registry.GetExtensionPoint<ActionAttribute>().Extensions)
                {
                    descriptors.Add(CreateDescriptor(extension));
                }
            }

            return descriptors;
        }

        private static ActionDescriptor CreateDescriptor(IExtension extension)
        {
            // The cast relies on the extension coming from the ActionAttribute extension point, as
            // in LoadActionDescriptors.
            var attribute = (ActionAttribute)extension.ExtensionAttribute;
            var descriptor = new ActionDescriptor
            {
                Id = attribute.Id,
                TargetCommandBarSiteType = attribute.TargetCommandBarSiteType,
                TargetCommandBarSiteId = attribute.TargetCommandBarSiteId
            };

            foreach (var location in extension.GetAuxiliaryExtensionAttributes<ContextMenuLocationAttribute>())
            {
                // Context menu, ribbon group and application menu attributes are copied into new
                // location objects. Only the ribbon group location also carries CustomizationType.
                descriptor.ContextMenuLocations.Add(new ContextMenulocation(location.ContextMenuId, location.Path) { InsertBefore = location.InsertBefore, InsertAfter = location.InsertAfter });
            }
            foreach (var location in extension.GetAuxiliaryExtensionAttributes<RibbonGroupLocationAttribute>())
            {
                descriptor.RibbonGroupLocations.Add(new RibbonGroupLocation { Path = location.Path, InsertBefore = location.InsertBefore, InsertAfter = location.InsertAfter, CustomizationType = location.CustomizationType });
            }
            foreach (var location in extension.GetAuxiliaryExtensionAttributes<RibbonApplicationMenuLocationAttribute>())
            {
                descriptor.RibbonApplicationMenuLocations.Add(new RibbonApplicationMenuLocation { Path = location.Path, InsertBefore = location.InsertBefore, InsertAfter = location.InsertAfter });
            }
            // Quick access and right-side toolbar attributes are stored as they are, matching the
            // attribute types LoadActionDescriptors filters for.
            descriptor.RibbonQuickAccessToolbarLocations.AddRange(extension.GetAuxiliaryExtensionAttributes<RibbonQuickAccessToolbarLocationAttribute>());
            descriptor.RibbonRightSideTabItemsToolbarLocations.AddRange(extension.GetAuxiliaryExtensionAttributes<RibbonRightSideTabItemsToolbarLocationAttribute>());
            return descriptor;
        }
    }
}
