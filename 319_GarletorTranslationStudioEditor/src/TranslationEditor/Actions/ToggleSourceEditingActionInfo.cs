/*
 * Supplies the metadata that places the source-editing toggle on the EditorView ribbon: its id,
 * resource-backed text, tooltip and icon, a normal size, the editor category and a changeable
 * shortcut.
 */
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class ToggleSourceEditingActionInfo : IActionMetaData
    {
        public string Id => "ToggleSourceEditingAction";
        public string Text => StringResources.ToggleSourceEditingAction;
        public string TooltipText => StringResources.ToggleSourceEditingAction_Description;
        public Icon Icon => ImageResources.ToggleSourceEditingAction;
        public ActionSize Size => ActionSize.Normal;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        /// <summary>
        /// Links this metadata to ToggleSourceEditingAction, and Locations is an empty array, so no
        /// action locations are listed.
        /// </summary>
        public System.Type ActionType => typeof(ToggleSourceEditingAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }
}
