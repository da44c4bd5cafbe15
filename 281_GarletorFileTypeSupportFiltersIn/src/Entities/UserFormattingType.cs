/*
 * Character formatting values, including ones that switch a setting back off.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
	public enum UserFormattingType
	{
		Bold,
		Italic,
		Underline,
		Subscript,
		Superscript,
		NoBold,
		NoItalic,
		NoUnderline,
		NormalPosition,
		NormalCase,
		UpperCase,
		SmallCaps
	}
}
