using System;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations
{
    /// <summary>
    /// The translation environment's context menus that plugins can name as a location type. Each nested type must
    /// keep a parameterless constructor because LocationsFactory creates it through Activator.
    /// </summary>
    public class TranslationStudioDefaultContextMenus
    {
        public sealed class EditorDocumentContextMenuLocation : ILocation
        {
            /// <summary>
            /// The id of the context menu of the editor's document; an action goes at its root.
            /// </summary>
            public string Path { get; } = "EditorView_DocumentContextMenu";

            public string InsertBefore { get; } = string.Empty;

            public string InsertAfter { get; } = string.Empty;

            /// <summary>
            /// Marks the location as a menu, which is how the action's layout is made a context menu location.
            /// </summary>
            public Type TargetAttributeType { get; } = typeof(PluginMenuAttribute);

            public uint ZIndex { get; set; }

            public bool IsSeparator { get; set; }
        }
    }
}
