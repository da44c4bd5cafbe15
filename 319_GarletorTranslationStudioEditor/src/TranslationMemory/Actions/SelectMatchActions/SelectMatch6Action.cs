using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    /// <summary>
    /// Selects match 6 of the translation memory window and applies it.
    /// </summary>
    internal class SelectMatch6Action : AbstractSelectMatchNAction
    {
        public SelectMatch6Action(IEditorService editorService)
            : base(6, editorService)
        {
        }
    }
}
