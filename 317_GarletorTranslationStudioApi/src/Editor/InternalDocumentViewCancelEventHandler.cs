namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This delegate defines a callback with cancel semantics when a document view
	/// is about to be activated.
	/// </summary>
	/// <param name="document">The document.</param>
	/// <param name="view">The document view reference.</param>
	/// <param name="cancel">The cancelation flag, when set to <b>true</b> the document
	/// event is canceled.</param>
	public delegate void InternalDocumentViewCancelEventHandler(IInternalDocument document,
		IDocumentViewReference view, ref bool cancel);
}
