/*
 * Levels at which a termbase attribute can sit: entry, language or term.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;

public enum AttributeLevel
{
	ENTRY_LEVEL,
	LANGUAGE_LEVEL,
	TERM_LEVEL
}
