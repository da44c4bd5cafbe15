using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Defines first-class editor document collection.
    /// </summary>
    public class DocumentCollection : ReadOnlyCollection<IDocument>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentCollection"/> class.
        /// </summary>
        /// <param name="list">The list.</param>
        public DocumentCollection(IList<IDocument> list)
            : base(list)
        {
        }

        /// <summary>
        /// Gets an editor document from the collection using the document path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>If a match is found, returns the document, otherwise returns null.</returns>
        public IDocument GetDocumentByFilePath(string filePath)
        {
            // Scans in list order and returns the first document whose descriptor reports a match,
            // so if two documents match the same path, the earlier one wins.
            foreach (var document in this)
            {
                if (document.Descriptor.IsSameDocument(filePath))
                {
                    return document;
                }
            }
            // An empty collection or no match gives null rather than an exception, so callers must
            // check the result.
            return null;
        }
    }
}
