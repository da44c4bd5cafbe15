using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// The revisions of a document, in document order.
	/// </summary>
	public interface IDocumentRevisions : IList<IDocumentRevision>
	{
	}
}
