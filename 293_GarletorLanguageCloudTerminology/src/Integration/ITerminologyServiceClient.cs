/*
 * Client contract for the terminology service. It lists termbases, fetches detailed termbases by
 * id, looks up terms from a request, and finds terms for a tenant and text, where the search type
 * may be null.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.Terminology;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using System.Collections.Generic;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration;

public interface ITerminologyServiceClient
{
	List<LCTermbase> GetTermbases();
	List<TermMatch> LookupTerms(LookupTermsRequest request);
	List<TermbaseResponseV2> GetAllDetailedTermbases(List<string> termbaseIds);
	ListTermsResponse FindTerms(string tenant, string text, IProviderSettings providerSettings, SearchType? searchType);
}
