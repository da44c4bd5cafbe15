/*
 * Builds command bar location attributes from an action's integration-API ActionLayoutAttribute.
 * Only layout locations that target a plugin ribbon tab or a plugin menu are kept.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    internal class ActionLocationBuilder : ILocationBuilder
    {
        #region ILocationBuilder Members

        public IEnumerable<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute>(IExtension extension)
            where TInternalAttribute : AbstractCommandBarItemLocationAttribute, new()
            where TTargetAttribute : ExtensionAttribute
        {
            return InternalAttributeBuilder.Build<TInternalAttribute, TTargetAttribute, Garletor.Desktop.IntegrationApi.Extensions.ActionLayoutAttribute>(extension,
                        location => location.TargetAttributeType == typeof(PluginRibbonTabAttribute) || location.TargetAttributeType == typeof(PluginMenuAttribute),
                        (layoutAttribute, location) =>
                        {
                            // Ribbon tab targets become ribbon group locations and menu targets
                            // become context menu locations. The as cast yields null whenever the
                            // created attribute is not a TInternalAttribute.
                            return location.TargetAttributeType == typeof(PluginRibbonTabAttribute) ?
                                InternalAttributeFactory.CreateRibbonGroupLocation(layoutAttribute, location) as TInternalAttribute :
                                InternalAttributeFactory.CreateContextMenuLocation(layoutAttribute, location) as TInternalAttribute;
                        });
        }

        #endregion
    }
}
