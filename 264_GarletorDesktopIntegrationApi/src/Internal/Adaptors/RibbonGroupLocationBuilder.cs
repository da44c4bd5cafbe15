using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal class RibbonGroupLocationBuilder : ILocationBuilder
    {
        /// <summary>
        /// Keeps only layouts aimed at a ribbon tab and nests the group under that tab's path, e.g.
        /// "helpRibbon" plus group id "Grp" gives "helpRibbon/Grp". Order, z-order and separator
        /// come from the tab layout.
        /// </summary>
        public List<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute>(IExtension extension)
            where TInternalAttribute : AbstractCommandBarItemLocation, new()
            where TTargetAttribute : ExtensionAttribute
        {
            return InternalAttributeBuilder.Build<TInternalAttribute, TTargetAttribute, RibbonGroupLayoutAttribute>(
                extension,
                location => location.TargetAttributeType == typeof(PluginRibbonTabAttribute),
                (ribbonGroupLayout, location) => new TInternalAttribute
                {
                    Path = location.Path + "/" + extension.ExtensionAttribute.Id,
                    InsertBefore = location.InsertBefore,
                    InsertAfter = location.InsertAfter,
                    ZIndex = location.ZIndex,
                    IsSeparator = location.IsSeparator
                });
        }
    }
}
