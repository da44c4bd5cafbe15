/*
 * Selects between the AllTerms and IntellisenseTerms auto-suggest modes.
 */
namespace Garletor.TranslationStudio.Editor.Terminology
{
	internal enum TermBaseAutoSuggestProviderMode
	{
		AllTerms,

		IntellisenseTerms
	}
}
