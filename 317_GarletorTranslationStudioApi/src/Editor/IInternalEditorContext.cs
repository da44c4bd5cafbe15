namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
	/// Base interface for the internal editor context.
	/// </summary>
	public interface IInternalEditorContext
	{
		/// <summary>
		/// Adds a document view part to the internal editor context.
		/// </summary>
		/// <param name="documentViewPart">The document view part to add.</param>
		void AddDocumentViewPart(IDocumentViewPart documentViewPart);

		/// <summary>
		/// Activates the document view part contained in the internal editor context.
		/// </summary>
		void ActivateDocumentViewPart();

		/// <summary>
		/// Closes the document view part contained in the internal editor context.
		/// </summary>
		void CloseDocumentViewPart();
	}
}
