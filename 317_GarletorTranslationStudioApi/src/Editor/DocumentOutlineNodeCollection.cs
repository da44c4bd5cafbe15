using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Defines first-class editor document outline node collection.
    /// </summary>
    public class DocumentOutlineNodeCollection : ReadOnlyCollection<IDocumentOutlineNode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentOutlineNodeCollection"/> class.
        /// </summary>
        /// <param name="list">The list.</param>
        public DocumentOutlineNodeCollection(IList<IDocumentOutlineNode> list)
            : base(list)
        {
        }
    }
}
