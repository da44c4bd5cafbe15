/*
 * Two states that tell whether a paragraph is before or after writing.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	public enum ParagraphWrittenStatus
	{
		BeforeWriting,
		AfterWriting
	}
}
