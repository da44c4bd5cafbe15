using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Base for the actions of the editor's views and windows, made with their id and text, which work on
    /// the editor service.
    /// </summary>
    public abstract class AbstractEditorViewAction : AbstractDynamicAction
    {
        protected AbstractEditorViewAction(string id, string text, IEditorService editorService)
            : base(id, text)
        {
            EditorService = editorService;
        }

        protected IEditorService EditorService { get; }
    }
}
