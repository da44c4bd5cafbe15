/*
 * Location builder for ribbon groups that hands the work to InternalAttributeBuilder, using
 * ribbon-group layout attributes.
 */
using System.Collections.Generic;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    internal class RibbonGroupLocationBuilder : ILocationBuilder
    {
        public IEnumerable<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute>(IExtension extension)
            where TInternalAttribute : AbstractCommandBarItemLocationAttribute, new()
            where TTargetAttribute : ExtensionAttribute
        {
            // Only locations whose target attribute type is PluginRibbonTabAttribute are kept, so
            // groups are placed on ribbon tabs. Each kept layout and path becomes a ribbon group
            // location through the factory, and the as cast gives null when TInternalAttribute is
            // some other type.
            return InternalAttributeBuilder.Build<TInternalAttribute, TTargetAttribute, RibbonGroupLayoutAttribute>(
                extension,
                location => location.TargetAttributeType == typeof(PluginRibbonTabAttribute),
                (layoutAttribute, path) => InternalAttributeFactory.CreateRibbonGroupLocation(layoutAttribute, path) as TInternalAttribute);
        }
    }
}
