/*
 * Marks content as included with text, excluded, or not yet known.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
	public enum SegmentationType { Unknown, IncludeWithText, Exclude }
}
