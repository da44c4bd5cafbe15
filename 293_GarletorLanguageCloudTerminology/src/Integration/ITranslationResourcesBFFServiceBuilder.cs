/*
 * Supplies a translation resources BFF service for a given tenant, so callers request that service
 * by tenant through one builder.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.LanguageCloud.TerminologyProvider.Service;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration
{
	public interface ITranslationResourcesBFFServiceBuilder
	{
		ITranslationBFFService GetTranslationResourcesBFFService(string tenant);
	}
}
