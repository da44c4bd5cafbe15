/*
 * Term search modes; the term match cache keeps a separate store for each value.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Model;

public enum SearchType
{
	NORMAL,
	FUZZY,
	FUZZY_TRI
}
