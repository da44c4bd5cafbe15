/*
 * Public contract exposing a read-only CurrentParagraphUnit from the bilingual API.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters
{
	public interface IWriterContext
	{
		IParagraphUnit CurrentParagraphUnit { get; }
	}
}
