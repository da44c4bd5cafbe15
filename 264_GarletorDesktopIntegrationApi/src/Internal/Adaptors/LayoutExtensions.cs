using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    /// <summary>
    /// Turns where a plug-in's action layout puts the action into the platform's location: a
    /// ribbon group or a context menu (named by the location's path).
    /// </summary>
    internal static class LayoutExtensions
    {
        public static TInternalAttribute ToInternal<TInternalAttribute, TTargetAttribute>(this ActionLayoutAttribute actionLayout, ILocation location)
            where TInternalAttribute : AbstractCommandBarItemLocation, new()
            where TTargetAttribute : ExtensionAttribute
        {
            // A ribbon tab target gives a ribbon group location, a menu target a context menu
            // location; the other kind is not made (null).
            var isMenu = location.TargetAttributeType == typeof(PluginMenuAttribute);
            if (isMenu != (typeof(TInternalAttribute) == typeof(ContextMenulocation)))
            {
                return null;
            }

            var internalAttribute = new TInternalAttribute
            {
                Path = location.Path,
                InsertBefore = location.InsertBefore,
                InsertAfter = location.InsertAfter,
                ZIndex = actionLayout.ZIndex,
                IsSeparator = actionLayout.IsSeparator
            };

            if (internalAttribute is ContextMenulocation contextMenuLocation)
            {
                // A context menu is named by the location's path; the action goes at its root.
                contextMenuLocation.ContextMenuId = location.Path;
                contextMenuLocation.Path = string.Empty;
            }
            else if (internalAttribute is RibbonGroupLocation ribbonGroupLocation)
            {
                ribbonGroupLocation.InstanceName = actionLayout.Name;
            }

            return internalAttribute;
        }
    }
}
