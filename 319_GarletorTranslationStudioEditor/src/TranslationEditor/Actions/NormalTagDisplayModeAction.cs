using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Action to set the tag display mode of the active translation editor to normal mode.
    /// </summary>
    internal class NormalTagDisplayModeAction : TagDisplayModeActionBase
    {
        /// <summary>
        /// The base class receives the preferences and the fixed normal mode, so this subclass only
        /// chooses the mode.
        /// </summary>
        public NormalTagDisplayModeAction(IEditorPreferences editorPreferences)
            : base(editorPreferences, TagDisplayMode.DisplayText)
        {
        }
    }
}
