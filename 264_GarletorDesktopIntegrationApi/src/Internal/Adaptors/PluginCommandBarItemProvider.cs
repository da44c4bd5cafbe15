/*
 * Collects command-bar descriptors for every extension registered at the plugin registry's action
 * and ribbon-group extension points. For each action, it resolves the target command-bar site from
 * the attribute's context type and builds context-menu and ribbon-group location lists with the
 * action builder. For each ribbon group, it builds ribbon-group locations with the group builder,
 * which nests the group under a ribbon tab. Action descriptors are added before ribbon-group
 * descriptors, and both builders are created once per provider and reused on every call.
 */
using System.Collections.Generic;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.CommandBars;
using ActionAttribute = Garletor.Desktop.IntegrationApi.Extensions.ActionAttribute;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal class PluginCommandBarItemProvider : IPluginCommandBarItemsProvider
    {
        private readonly RibbonGroupLocationBuilder _ribbonGroupLocationBuilder;
        private readonly ActionLocationBuilder _actionLocationBuilder;

        public PluginCommandBarItemProvider()
        {
            _ribbonGroupLocationBuilder = new RibbonGroupLocationBuilder();
            _actionLocationBuilder = new ActionLocationBuilder();
        }

        public List<IPluginCommandBarItemDescriptor> GetPluginDescriptors()
        {
            var descriptors = new List<IPluginCommandBarItemDescriptor>();

            var actionExtensions = StudioPluginManager.PluginRegistry.GetExtensionPoint<ActionAttribute>();
            foreach (var extension in actionExtensions.Extensions)
            {
                var actionAttribute = extension.ExtensionAttribute as ActionAttribute;
                // The attribute's context type decides which command-bar site, by id and kind, the
                // action is placed on.
                var targetSite = ContextFactory.GetActionContext(actionAttribute.ContextByType);

                // The second type argument picks which locations fill each list: ActionAttribute
                // targets fill the context-menu list and RibbonGroupAttribute targets fill the
                // ribbon-group list.
                var descriptor = new ActionDescriptor()
                {
                    Id = actionAttribute.Id,
                    TargetCommandBarSiteId = targetSite.TargetCommandBarSiteId,
                    TargetCommandBarSiteType = targetSite.TargetCommandBarSiteType,
                    ContextMenuLocations = _actionLocationBuilder.Build<ContextMenulocation, ActionAttribute>(extension),
                    RibbonGroupLocations = _actionLocationBuilder.Build<RibbonGroupLocation, RibbonGroupAttribute>(extension),
                };

                descriptors.Add(descriptor);
            }

            // Ribbon groups get descriptors of their own, which carry a display name that action
            // descriptors do not have.
            var ribbonGroupExtensions = StudioPluginManager.PluginRegistry.GetExtensionPoint<RibbonGroupAttribute>();
            foreach (var extension in ribbonGroupExtensions.Extensions)
            {
                // Unlike the as-cast in the action loop, this direct cast throws
                // InvalidCastException for any other attribute type.
                var ribbonGroupAttribute = (RibbonGroupAttribute)extension.ExtensionAttribute;
                var targetSite = ContextFactory.GetActionContext(ribbonGroupAttribute.ContextByType);

                var descriptor = new PluginRibbonGroupDescriptor()
                {
                    Id = ribbonGroupAttribute.Id,
                    Name = ribbonGroupAttribute.Name,
                    TargetCommandBarSiteId = targetSite.TargetCommandBarSiteId,
                    TargetCommandBarSiteType = targetSite.TargetCommandBarSiteType,
                    RibbonGroupLocations = _ribbonGroupLocationBuilder.Build<RibbonGroupLocation, RibbonGroupAttribute>(extension),
                };

                descriptors.Add(descriptor);
            }

            return descriptors;
        }
    }
}
