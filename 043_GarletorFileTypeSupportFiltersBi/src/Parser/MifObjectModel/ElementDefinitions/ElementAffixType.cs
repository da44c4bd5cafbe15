/*
 * Names whether an element affix is a prefix or a suffix.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions
{
	internal enum ElementAffixType
	{
		Prefix,
		Suffix
	}
}
