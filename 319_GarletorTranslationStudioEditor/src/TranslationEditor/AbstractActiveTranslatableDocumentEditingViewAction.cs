using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// An editor action on the editing view of the active translatable document.
    /// </summary>
    public abstract class AbstractActiveTranslatableDocumentEditingViewAction : AbstractActiveDocumentEditingViewAction
    {
        protected AbstractActiveTranslatableDocumentEditingViewAction(string id, string text, IEditorService editorService)
            : base(id, text, editorService)
        {
        }

        protected override bool IsActionEnabled()
        {
            return base.IsActionEnabled() && ActiveDocument != null && ActiveEditingView is ITranslatableDocumentEditingView;
        }
    }
}
