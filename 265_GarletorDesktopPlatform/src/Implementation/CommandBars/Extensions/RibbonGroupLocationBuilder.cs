/*
 * Builds ribbon group location attributes for an extension by delegating to
 * InternalAttributeBuilder, with RibbonGroupLayoutAttribute as the layout type.
 */
using System.Collections.Generic;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
    internal class RibbonGroupLocationBuilder : ILocationBuilder
    {
        #region ILocationBuilder Members

        public IEnumerable<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute>(IExtension extension)
            where TInternalAttribute : AbstractCommandBarItemLocationAttribute, new()
            where TTargetAttribute : ExtensionAttribute
        {
            // The filter keeps only locations that target a plugin ribbon tab. Each layout
            // attribute and path becomes a ribbon group location, and the as-cast yields null if
            // the factory result is not a TInternalAttribute.
            return InternalAttributeBuilder.Build<TInternalAttribute, TTargetAttribute, RibbonGroupLayoutAttribute>(
                extension, 
                location => location.TargetAttributeType == typeof(PluginRibbonTabAttribute), 
                (layoutAttribute, path) => InternalAttributeFactory.CreateRibbonGroupLocation(layoutAttribute, path) as TInternalAttribute);
        }

        #endregion
    }
}
