using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    /// <summary>
    /// Selects match 2 of the translation memory window and applies it.
    /// </summary>
    internal class SelectMatch2Action : AbstractSelectMatchNAction
    {
        public SelectMatch2Action(IEditorService editorService)
            : base(2, editorService)
        {
        }
    }
}
