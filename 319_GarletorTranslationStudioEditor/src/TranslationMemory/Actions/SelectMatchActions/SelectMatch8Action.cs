using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    /// <summary>
    /// Selects match 8 of the translation memory window and applies it.
    /// </summary>
    internal class SelectMatch8Action : AbstractSelectMatchNAction
    {
        public SelectMatch8Action(IEditorService editorService)
            : base(8, editorService)
        {
        }
    }
}
