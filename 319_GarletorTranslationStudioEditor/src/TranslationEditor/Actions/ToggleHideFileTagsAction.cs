/*
 * Lets the user hide or show file tags in the editor through a check-style context-menu action on
 * the EditorView site. The constructor copies the HideFileTags setting into Checked and subscribes
 * to its change event, so the check follows the setting from then on. Execute writes Checked back
 * into the setting.
 */
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class ToggleHideFileTagsActionInfo : IActionMetaData
    {
        public string Id => "ToggleHideFileTagsAction";
        public string Text => StringResources.ToggleHideFileTagsAction;
        /// <summary>
        /// Text and tooltip use the same resource string.
        /// </summary>
        public string TooltipText => StringResources.ToggleHideFileTagsAction;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ContextMenu;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public Icon Icon => ImageResources.HideFileTagsAction;
        public ActionSize Size => ActionSize.Normal;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType => typeof(ToggleHideFileTagsAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }

    internal class ToggleHideFileTagsAction : AbstractAction
    {
        private readonly IEditorPreferences _editorPreferences;

        public ToggleHideFileTagsAction(IEditorPreferences editorPreferences)
        {
            _editorPreferences = editorPreferences;
            Style = ActionStyle.Check;
            Checked = _editorPreferences.TranslatableDocumentEditorSettings.HideFileTags.Value;

            // The subscription is made in the constructor, so the check tracks changes made
            // elsewhere from the moment the action is created.
            _editorPreferences.TranslatableDocumentEditorSettings.HideFileTagsChanged += Settings_HideFileTagsChanged;
        }

        private void Settings_HideFileTagsChanged(object sender, System.EventArgs e)
        {
            Checked = _editorPreferences.TranslatableDocumentEditorSettings.HideFileTags.Value;
        }

        public override void Execute()
        {
            // The setting receives whatever Checked holds when Execute runs, and the change
            // handler then reads the value back, keeping the two equal.
            _editorPreferences.TranslatableDocumentEditorSettings.HideFileTags.Value = Checked;
        }
    }
}
