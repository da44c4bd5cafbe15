namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This delegate defines callbacks for translatable document editor events.
	/// </summary>
	/// <param name="editor">The editor.</param>
	public delegate void TranslatableDocumentEditorEventHandler(ITranslatableDocumentEditor editor);
}
