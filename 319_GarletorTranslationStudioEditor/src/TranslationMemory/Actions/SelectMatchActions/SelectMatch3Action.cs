using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    /// <summary>
    /// Selects match 3 of the translation memory window and applies it.
    /// </summary>
    internal class SelectMatch3Action : AbstractSelectMatchNAction
    {
        public SelectMatch3Action(IEditorService editorService)
            : base(3, editorService)
        {
        }
    }
}
