/*
 * Marks a tag as either inline or structure.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
	public enum TagProperty
	{
		Inline,

		Structure
	}
}
