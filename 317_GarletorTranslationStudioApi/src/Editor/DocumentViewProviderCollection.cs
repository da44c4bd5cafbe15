using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// A read-only collection of document view provider references.
    /// </summary>
    public class DocumentViewProviderCollection : ReadOnlyCollection<IDocumentViewProviderReference>
    {
        /// <summary>
        /// Constructs a document view provider collection wrapping the given list.
        /// </summary>
        public DocumentViewProviderCollection(IList<IDocumentViewProviderReference> list)
            : base(list)
        {
        }
    }
}
