using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor
{
	/// <summary>
	/// Keeps the list of recently opened documents and persists it.
	/// </summary>
	public interface IRecentDocumentsManager
	{
        /// <summary>
        /// Current list; it may hold duplicates until EliminateDuplicates is called.
        /// </summary>
        DocumentDescriptorCollection Documents { get; }

        /// <summary>
        /// Gets or sets maximum number of the recent documents
        /// </summary>
        int MaxRecentDocuments { get; set; }

        /// <summary>
        /// Adds a document to the receming documents list
        /// </summary>
        /// <param name="document">Document to add</param>
        void AddRecentDocument(IDocument document);

        /// <summary>
        /// Removes duplicates from the receming documents list
        /// </summary>
        void EliminateDuplicates();

        /// <summary>
        /// Removes a document from the receming documents list
        /// </summary>
        /// <param name="document">Document to remove</param>
        void RemoveRecentDocument(IDocumentDescriptor document);

        /// <summary>
        /// Saves the state of the Recent Documents
        /// </summary>
        void Save();
	}
}
