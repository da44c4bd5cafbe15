/*
 * Lets the command-bar framework attach one internal editor's commands to the views that show its
 * documents. It reuses the editor's Id and hands bar filling to the editor.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Shared
{
    internal class InternalEditorCommandBarProvider: IViewPartCommandBarProvider
    {
        private readonly IInternalEditor _editor;

        public InternalEditorCommandBarProvider(IInternalEditor editor)
        {
            _editor = editor;
        }

        public string Id => _editor.Id;

        public bool SupportsViewPart(IViewPart viewPart)
        {
            // A view part matches only when it is a document view part whose document belongs to
            // this exact editor instance.
            return viewPart is IDocumentViewPart documentViewPart && documentViewPart.Document.Editor == _editor;
        }

        public void FillCommandBars(ICommandBars commandBars)
        {
            _editor.FillCommandBars(commandBars);
        }
    }
}
