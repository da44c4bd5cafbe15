/*
 * Autosuggest result kinds with explicit values one to four; no member has the value zero.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest;

public enum TranslationResultType
{
		ExactTranslationMemoryMatch = 1,
		MachineTranslation = 2,
		FuzzyTranslationMemoryMatch = 3,
		ConcordanceResult = 4
}
