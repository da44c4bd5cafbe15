namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface represents a document view site, which provides access to the
	/// document and the editor service.
	/// </summary>
	public interface IDocumentViewSite
	{
		/// <summary>
		/// Gets the document's editor service.
		/// </summary>
		IEditorService EditorService { get; }

		/// <summary>
		/// Gets the document.
		/// </summary>
		IInternalDocument Document { get; }

		/// <summary>
		/// Gets the document view reference.
		/// </summary>
		IDocumentViewReference DocumentViewReference { get; }
	}
}
