using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    /// <summary>
    /// Selects match 5 of the translation memory window and applies it.
    /// </summary>
    internal class SelectMatch5Action : AbstractSelectMatchNAction
    {
        public SelectMatch5Action(IEditorService editorService)
            : base(5, editorService)
        {
        }
    }
}
