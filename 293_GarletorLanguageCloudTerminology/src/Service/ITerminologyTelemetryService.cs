/*
 * Logs named telemetry events about a term search, with the provider settings, language pair,
 * search type and result count. The second overload also records a call count and the elapsed
 * milliseconds.
 */
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider.Service;

public interface ITerminologyTelemetryService
{
	void LogTelemetryEvent(string eventName, IProviderSettings providerSettings, ILanguage source, ILanguage destination, SearchType searchType, int resultNumber);

	void LogTelemetryEvent(string eventName, IProviderSettings providerSettings, ILanguage source, ILanguage destination, SearchType searchType, int resultNumber, int callCount, long milliseconds);
}
