using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    /// <summary>
    /// Selects match 4 of the translation memory window and applies it.
    /// </summary>
    internal class SelectMatch4Action : AbstractSelectMatchNAction
    {
        public SelectMatch4Action(IEditorService editorService)
            : base(4, editorService)
        {
        }
    }
}
