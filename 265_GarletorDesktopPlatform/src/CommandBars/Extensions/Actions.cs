/*
 * Declares the types plug-ins use to place actions: context menu, ribbon group, ribbon tab and
 * application menu locations, metadata for dynamic actions, and attributes that declare plug-in
 * menus and ribbon tabs with static extension point behaviour.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using ActionSize = Garletor.Platform.Interfaces.CommandBars.ActionSize;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Defines a context menu action item location.
    /// </summary>
    public sealed class ContextMenulocation : AbstractCommandBarItemLocation, IActionLocation
    {
        /// <summary>
        /// Leaves ContextMenuId null, while Path keeps the base default of an empty string.
        /// </summary>
        public ContextMenulocation()
        {
        }

        public ContextMenulocation(string contextMenuId, string path)
        {
            Path = path;
            ContextMenuId = contextMenuId;
        }

        /// <summary>
        /// Gets or sets the id of the context menu.
        /// </summary>
        public string ContextMenuId { get; set; }
    }

    /// <summary>
    /// Pairs a dynamic action attribute with its default shortcuts; the attribute is fixed at
    /// construction, while the shortcuts can be replaced.
    /// </summary>
    public class DynamicActionMetaData : IDynamicActionMetaData
    {
        public DynamicActionMetaData(DynamicActionAttribute attribute)
        {
            DynamicActionAttribute = attribute;
        }

        /// <summary>
        /// Starts as an empty array, so readers see no shortcuts rather than null until a caller
        /// assigns something else.
        /// </summary>
        public Keys[] DefaultShortcuts { get; set; } = Array.Empty<Keys>();

        public DynamicActionAttribute DynamicActionAttribute { get; }
    }

    /// <summary>
    /// Its extension point is declared with static behaviour, and the attribute applies only to
    /// classes.
    /// </summary>
    [Garletor.Core.PluginFramework.ExtensionPointInfo("Plugin menus", Garletor.Core.PluginFramework.ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginMenuAttribute : AbstractCommandBarItemAttribute
    {
        public PluginMenuAttribute()
        {
        }

        /// <summary>
        /// All arguments go straight to the shared base attribute; this type adds no state of its
        /// own.
        /// </summary>
        public PluginMenuAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
            : base(id, name, description, targetCommandBarSiteType)
        {
        }
    }

    /// <summary>
    /// Defines a plugin ribbon tab 
    /// </summary>
    [Garletor.Core.PluginFramework.ExtensionPointInfo("Ribbon tabs", Garletor.Core.PluginFramework.ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginRibbonTabAttribute : AbstractCommandBarItemAttribute
    {
        public PluginRibbonTabAttribute()
        {
        }

        /// <summary>
        /// Passes arguments through to the base attribute in the same way as the menu attribute
        /// above.
        /// </summary>
        public PluginRibbonTabAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
            : base(id, name, description, targetCommandBarSiteType)
        {
        }
    }

    /// <summary>
    /// Description of RibbonApplicationMenuLocation.
    /// </summary>
    public sealed class RibbonApplicationMenuLocation : IActionLocation
    {
        /// <summary>
        /// This type does not inherit the base location, so it declares its own path and insert
        /// positions, each defaulting to an empty string.
        /// </summary>
        public string Path { get; set; } = string.Empty;

        public string InsertBefore { get; set; } = string.Empty;

        public string InsertAfter { get; set; } = string.Empty;
    }

    /// <summary>
    /// Description of RibbonGroupLocation.
    /// </summary>
    public sealed class RibbonGroupLocation : AbstractCommandBarItemLocation, IRibbonCustomizationItem, IActionLocation
    {
        /// <summary>
        /// Nullable, so an unset value can be told apart from false; the converter sets it to true
        /// and uses the group's display name as instance name.
        /// </summary>
        public bool? InstanceAvailable { get; set; }
        public string InstanceName { get; set; }
    }

    /// <summary>
    /// Description of RibbonTabLocation.
    /// </summary>
    public sealed class RibbonTabLocation : IRibbonCustomizationItem
    {
       
        /// <summary>
        /// If/how customizing is allowed
        /// </summary>
        public CustomizationType? CustomizationType { get; set; }
        /// <summary>
        /// A property identifying if the item is a custom item or if it should be
        /// available in the Ribbon customization dialog
        /// </summary>
        public bool? IsCustomItem { get; set; }
        /// <summary>
        /// Insert positions default to empty strings rather than null.
        /// </summary>
        public string InsertAfter { get; set; } = string.Empty;

        public string InsertBefore { get; set; } = string.Empty;

        public bool? InstanceAvailable { get; set; }
        public string InstanceName { get; set; }
    }
}
