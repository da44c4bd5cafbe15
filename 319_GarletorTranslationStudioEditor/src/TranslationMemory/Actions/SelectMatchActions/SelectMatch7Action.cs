using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    /// <summary>
    /// Selects match 7 of the translation memory window and applies it.
    /// </summary>
    internal class SelectMatch7Action : AbstractSelectMatchNAction
    {
        public SelectMatch7Action(IEditorService editorService)
            : base(7, editorService)
        {
        }
    }
}
