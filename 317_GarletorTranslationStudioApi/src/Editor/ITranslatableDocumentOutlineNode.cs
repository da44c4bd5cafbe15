using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface defines an outline node. An outline node is coupled with a document node.
	/// </summary>
	public interface ITranslatableDocumentOutlineNode : IDocumentOutlineNode
	{
		/// <summary>
		/// Gets the node document.
		/// </summary>
		ITranslatableDocument Document { get; }

		/// <summary>
		/// Gets the document node.
		/// </summary>
		IAbstractNode ContentNode { get; }
	}
}
