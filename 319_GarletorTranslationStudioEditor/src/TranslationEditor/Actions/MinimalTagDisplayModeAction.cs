using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Action to set the tag display mode of the active translation editor to minimal mode.
    /// </summary>
    internal class MinimalTagDisplayModeAction : TagDisplayModeActionBase
    {
        /// <summary>
        /// The base class receives the preferences and the fixed mode, so this subclass only
        /// chooses which mode it applies.
        /// </summary>
        public MinimalTagDisplayModeAction(IEditorPreferences editorPreferences)
            : base(editorPreferences, TagDisplayMode.NoText)
        {
        }
    }
}
