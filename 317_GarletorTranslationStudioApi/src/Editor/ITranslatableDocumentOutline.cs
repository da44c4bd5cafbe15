using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface defines a translatable document outline.
	/// </summary>
	public interface ITranslatableDocumentOutline : IDocumentOutline
	{
		/// <summary>
		/// Gets the outline node.
		/// </summary>
		ITranslatableDocumentOutlineNode DocumentNode { get; }

		/// <summary>
		/// Finds the outline node corresponding to the content node.
		/// </summary>
		/// <param name="sourceDocumentNode">The editor node in the source document.</param>
		/// <returns>The corresponding translatable outline node.</returns> 
		ITranslatableDocumentOutlineNode FindOutlineNode(IAbstractNode sourceDocumentNode);
	}
}
