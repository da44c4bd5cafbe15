namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Encapsulates the public methods required for a document explorer.
	/// </summary>
	/// <remarks>
	/// To build your own document explorer in MideLix, you must first create an <see cref="IDocumentExplorerProvider"/> 
	/// whose <see cref="IDocumentExplorerProvider.Initialize"/> method accepts an instance of this interface.
	/// If your <see cref="IDocumentExplorerProvider"/> returns an IDocumentExplorer from the <see cref="IDocumentExplorerProvider.DocumentExplorer"/> 
    /// property after initialization, the returned <see cref="IDocumentExplorer"/> will be able to work with <see cref="IDocument"/>s.
	/// </remarks> 
	public interface IDocumentExplorer
	{
		/// <summary>
		/// Gets the <see cref="IDocumentOutlineNode"/> selected in this <see cref="IDocumentExplorer"/>.
		/// </summary>
		IDocumentOutlineNode SelectedNode { get; }

		/// <summary>
		/// Focuses the document with which the selected node in this IDocumentExplorer is associated.
		/// </summary>
		/// <param name="transferFocus"><b>true</b> to give focus to the associated document; <b>false</b> to leave focus on the explorer instance.</param>
		void GotoSelectedNode(bool transferFocus);
	}
}
