namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
    /// Encapsulates the implementation of an object that holds a document outline.
	/// </summary>
	public interface IDocumentWithOutline
	{
		/// <summary>
		/// Gets the <see cref="IDocumentOutline"/> object that is the root of this object.
		/// </summary>
		IDocumentOutline DocumentOutline { get; }
	}
}
