namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Base delegate for document events.
	/// </summary>
	/// <param name="document">The internal document.</param>
	public delegate void InternalDocumentEventHandler(IInternalDocument document);
}
