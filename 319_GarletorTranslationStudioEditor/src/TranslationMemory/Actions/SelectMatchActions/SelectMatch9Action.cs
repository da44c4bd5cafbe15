using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    /// <summary>
    /// Selects match 9 of the translation memory window and applies it.
    /// </summary>
    internal class SelectMatch9Action : AbstractSelectMatchNAction
    {
        public SelectMatch9Action(IEditorService editorService)
            : base(9, editorService)
        {
        }
    }
}
