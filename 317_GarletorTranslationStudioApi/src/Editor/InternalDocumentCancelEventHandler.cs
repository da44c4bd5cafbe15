namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This delegate defines a callback with cancel semantics when the document is about
	/// to change.
	/// </summary>
	/// <param name="document">The document.</param>
	/// <param name="cancel">The cancelation flag, when set to <b>true</b> the document
	/// event is canceled.</param>
	public delegate void InternalDocumentCancelEventHandler(IInternalDocument document,
		ref bool cancel);
}
