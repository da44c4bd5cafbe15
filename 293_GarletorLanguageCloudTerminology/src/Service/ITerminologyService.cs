/*
 * Terminology service contract. It finds the termbases behind project termbases, lists termbases,
 * looks up term matches in text for a tenant and language pair, and searches terms with an
 * optional search type.
 */
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.TranslationResourcesApi.TB;
using System.Collections.Generic;

namespace Garletor.LanguageCloud.TerminologyProvider.Service;

public interface ITerminologyService
{
	FindTermbasesResponse FindTermbase(List<ProjectTermbase> projectTermbases);

	List<LCTermbase> GetTermbases();

	List<TermMatch> LookupTerms(string tenant, string text, ILanguage source, ILanguage destination, SearchMode mode);

	List<Term> SearchTerm(string tenant, string text, ILanguage source, ILanguage destination, SearchType? searchMode = null);
}
