using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// The comments of a document, in document order: those of the source, then those of the target.
	/// </summary>
	public interface IDocumentComments : IList<IDocumentComment>
	{
	}
}
