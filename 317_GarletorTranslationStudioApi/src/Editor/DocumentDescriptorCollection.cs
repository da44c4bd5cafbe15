using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Defines first-class editor document descriptors collection.
    /// </summary>
	public class DocumentDescriptorCollection : ReadOnlyCollection<IDocumentDescriptor>
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentDescriptorCollection"/> class.
        /// </summary>
        /// <param name="list">The list.</param>
		public DocumentDescriptorCollection(IList<IDocumentDescriptor> list)
			: base(list)
		{
		}
	}
}
