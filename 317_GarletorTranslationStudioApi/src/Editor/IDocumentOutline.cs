using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Encapsulates the public methods required for a document outline.
	/// </summary>
	public interface IDocumentOutline
	{
		/// <summary>
		/// Gets the <see cref="IDocumentOutlineNode"/> at the top ("root") of this <see cref="IDocumentOutline"/>'s location hierarchy.
		/// </summary>
		IDocumentOutlineNode DocumentNode { get; }

		/// <summary>
		/// Searches through the nodes of this outline to return the one representing the specified <see cref="IAbstractNode"/> object.
		/// </summary>
		/// <param name="sourceDocumentNode">The source <see cref="IAbstractNode"/> being searched for.</param>
		/// <returns>The <see cref="IDocumentOutlineNode"/> in this outline representing the specified
		/// <b>sourceDocumentNode</b>, or null if none is found.</returns>
		IDocumentOutlineNode FindOutlineNode(IAbstractNode sourceDocumentNode);
	}
}
