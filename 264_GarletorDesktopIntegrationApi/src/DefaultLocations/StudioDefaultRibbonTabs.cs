/*
 * Provides three fixed ribbon-tab locations, each a sealed ILocation nested in an outer class,
 * that plugin attributes can name by type. Each one fixes its path string, leaves InsertBefore and
 * InsertAfter empty, and names PluginRibbonTabAttribute as its target attribute type, while ZIndex
 * and IsSeparator stay settable. The location factory creates these types through Activator and
 * then copies the caller's z-order and separator onto them, so each needs a public parameterless
 * constructor.
 */
using System;
using System.ComponentModel;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.IntegrationApi.DefaultLocations
{
    public class StudioDefaultRibbonTabs
    {
        public sealed class AddinsRibbonTabLocation : ILocation
        {
            public string Path { get; } = "AddinsRibbonTab";

            public string InsertBefore { get; } = string.Empty;

            public string InsertAfter { get; } = string.Empty;

            /// <summary>
            /// The ribbon-group builder keeps only locations whose target type is
            /// PluginRibbonTabAttribute, so this value is what lets a ribbon group nest under this
            /// tab.
            /// </summary>
            public Type TargetAttributeType { get; } = typeof(PluginRibbonTabAttribute);

            public uint ZIndex { get; set; }

            public bool IsSeparator { get; set; }
        }

        public sealed class HelpRibbonTabLocation : ILocation
        {
            /// <summary>
            /// A ribbon group's id is appended to this path, e.g. helpRibbon plus group id Grp
            /// gives helpRibbon/Grp.
            /// </summary>
            public string Path { get; } = "helpRibbon";

            public string InsertBefore { get; } = string.Empty;

            public string InsertAfter { get; } = string.Empty;

            public Type TargetAttributeType { get; } = typeof(PluginRibbonTabAttribute);

            public uint ZIndex { get; set; }

            public bool IsSeparator { get; set; }
        }

        public sealed class ViewRibbonTabLocation : ILocation
        {
            /// <summary>
            /// Of the three tabs, only this one hides its fixed members from IntelliSense.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string Path { get; } = "viewRibbon";

            [EditorBrowsable(EditorBrowsableState.Never)]
            public string InsertBefore { get; } = string.Empty;

            [EditorBrowsable(EditorBrowsableState.Never)]
            public string InsertAfter { get; } = string.Empty;

            [EditorBrowsable(EditorBrowsableState.Never)]
            public Type TargetAttributeType { get; } = typeof(PluginRibbonTabAttribute);

            public uint ZIndex { get; set; }

            public bool IsSeparator { get; set; }
        }
    }
}
