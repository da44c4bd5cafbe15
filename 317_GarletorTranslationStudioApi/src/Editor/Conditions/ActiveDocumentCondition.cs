/*
 * Tracks the editor's active document as an ITranslatableDocument and refreshes the condition
 * whenever the editor reports a change; the value is true only while that document is
 * translatable.
 */
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
	/// <summary>
	/// Extended condition applicable to commands when there is an active document.
	/// </summary>
	public class ActiveDocumentCondition : AbstractCondition, IActiveDocumentCondition
	{
		public ActiveDocumentCondition(IEditorService editorService)
		{
            EditorService = editorService;
            // Anything not translatable is stored as null, as it is on later changes.
            ActiveDocument = EditorService.ActiveDocument as ITranslatableDocument;
            EditorService.ActiveDocumentChanged += ActiveDocumentConditionAttribute_ActiveDocumentChanged;
        }

        public IEditorService EditorService { get; private set; }
        public ITranslatableDocument ActiveDocument { get; private set; }

        protected virtual void OnActiveDocumentChanged(ITranslatableDocument oldActiveDocument, ITranslatableDocument newActiveDocument)
        {
        }

        private void ActiveDocumentConditionAttribute_ActiveDocumentChanged(IDocument document)
        {
            var oldActiveDocument = ActiveDocument;
            ActiveDocument = EditorService.ActiveDocument as ITranslatableDocument;
            // Runs before UpdateValue so subclasses refresh their tracked state before the value
            // is recomputed.
            OnActiveDocumentChanged(oldActiveDocument, ActiveDocument);
            UpdateValue();
        }


        protected override bool GetValue()
        {
            // Asks the service directly rather than reading the cached ActiveDocument.
            return EditorService.ActiveDocument is ITranslatableDocument;
        }
    }
}
