using System;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations
{
    /// <summary>
    /// The translation environment's ribbon tabs that plugins can name as a location type. Each nested type must keep a
    /// parameterless constructor because LocationsFactory creates it through Activator.
    /// </summary>
    public class TranslationStudioDefaultRibbonTabs
    {
        public sealed class HomeRibbonTabLocation : ILocation
        {
            /// <summary>
            /// The id of the Home tab (318's HomeRibbon).
            /// </summary>
            public string Path { get; } = "TranslationStudio.HomeRibbon";

            public string InsertBefore { get; } = string.Empty;

            public string InsertAfter { get; } = string.Empty;

            public Type TargetAttributeType { get; } = typeof(PluginRibbonTabAttribute);

            public uint ZIndex { get; set; }

            public bool IsSeparator { get; set; }
        }

        public sealed class EditorAdvancedRibbonTabLocation : ILocation
        {
            /// <summary>
            /// The id of the editor's Advanced tab (319's EditorAdvancedRibbonTab).
            /// </summary>
            public string Path { get; } = "EditorAdvancedRibbon";

            public string InsertBefore { get; } = string.Empty;

            public string InsertAfter { get; } = string.Empty;

            public Type TargetAttributeType { get; } = typeof(PluginRibbonTabAttribute);

            public uint ZIndex { get; set; }

            public bool IsSeparator { get; set; }
        }
    }
}
