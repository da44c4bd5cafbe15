/*
 * Presents one tag display mode as a check-style action in the "TagDisplayMode" group. The
 * constructor takes the checked state from the editor's current mode and subscribes to later mode
 * changes, so the check follows the setting. Execute writes the action's mode into the editor,
 * translation memory window and concordance search preferences.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class TagDisplayModeActionBase : AbstractAction
    {
        private readonly IEditorPreferences _editorPreferences;
        private readonly TagDisplayMode _mode;

        public TagDisplayModeActionBase(IEditorPreferences editorPreferences, TagDisplayMode mode)
        {
            _editorPreferences = editorPreferences;
            _mode = mode;

            Style = ActionStyle.Check;
            ActionGroup = "TagDisplayMode";

            Checked = _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode == mode;
            _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayModeChanged += Settings_TagDisplayModeChanged;
        }

        private void Settings_TagDisplayModeChanged(object sender, System.EventArgs e)
        {
            Checked = _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode == _mode;
        }

        public override void Execute()
        {
            // The editor setting is written first, and the two window settings below get the same
            // mode so all three views match.
            _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode.Value = _mode;

            _editorPreferences.TranslationMemoryWindowSettings.TagDisplayMode.Value = _mode;
            _editorPreferences.ConcordanceSearchWindowPreferences.TagDisplayMode.Value = _mode;
        }
    }
}
