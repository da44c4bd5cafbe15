/*
 * Kinds of tag issue: a missing tag or an extra tag.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Processors
{
	internal enum TagIssue
	{
		MissingTag,

		ExtraTag
	}
}
