/*
 * Adds provider settings and loads them for a user. It also removes a termbase from settings and
 * updates one settings object's languages from another, with a flag that controls whether
 * languages are persisted.
 */
using Garletor.LanguageCloud.TerminologyProvider.Configs;

namespace Garletor.LanguageCloud.TerminologyProvider.Service;

public interface IPersistenceService
{
	void AddSettings(IProviderSettings providerSettings, bool persistLanguages = true);

	IProviderSettings Load(string user);

	IProviderSettings RemoveTermbase(IProviderSettings providerSettings, string termbaseId);

	IProviderSettings UpdateLanguages(IProviderSettings result, IProviderSettings newSettings, bool persistLanguages);
}
