using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.LanguageCloud.TerminologyProvider.Caching;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Helpers;
using Garletor.LanguageCloud.TerminologyProvider.Integration;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider.Service;

/// <summary>
/// The cloud's terminology calls for one provider: each account (tenant) is asked through its own client,
/// about the termbases the project uses in that account. Termbase details and lookups are cached for a
/// minute (see <see cref="CacheProvider"/>).
/// </summary>
public class TerminologyService : ITerminologyService
{
	private const string TermLookupEvent = "LC Term Lookup";

	private readonly ITranslationResourcesBFFServiceBuilder _serviceBuilder;
	private readonly ILanguageCloudProjectSettings _projectSettings;
	private readonly IProviderSettings _providerSettings;
	private readonly IApiContext _apiContext;
	private readonly ICacheProvider _cacheProvider;
	private readonly ITerminologyTelemetryService _telemetryService;
	private readonly ILoggerFactory _loggerFactory;

	public TerminologyService(ITranslationResourcesBFFServiceBuilder serviceBuilder, ILanguageCloudProjectSettings projectSettings,
		IProviderSettings providerSettings, IApiContext apiContext, ICacheProvider cacheProvider,
		ITerminologyTelemetryService telemetryService, ILoggerFactory loggerFactory)
	{
		_serviceBuilder = serviceBuilder;
		_projectSettings = projectSettings;
		_providerSettings = providerSettings;
		_apiContext = apiContext;
		_cacheProvider = cacheProvider;
		_telemetryService = telemetryService;
		_loggerFactory = loggerFactory;
	}

	/// <summary>
	/// The details of the given termbases, asked of the account each belongs to (the signed-in one when a
	/// termbase names none).
	/// </summary>
	public FindTermbasesResponse FindTermbase(List<ProjectTermbase> projectTermbases)
	{
		var termbases = new List<TermbaseResponseV2>();
		foreach (var tenantTermbases in projectTermbases.GroupBy(t => t.Tenant ?? _apiContext.SelectedTenantId))
		{
			var termbaseIds = new List<string>();
			foreach (var projectTermbase in tenantTermbases)
			{
				var cachedTermbase = _cacheProvider.TermbaseCache.Get(projectTermbase.Id);
				if (cachedTermbase != null)
				{
					termbases.Add(cachedTermbase);
				}
				else
				{
					termbaseIds.Add(projectTermbase.Id);
				}
			}

			var client = GetClient(tenantTermbases.Key);
			if (termbaseIds.Count == 0 || client == null)
			{
				continue;
			}

			foreach (var termbase in client.GetAllDetailedTermbases(termbaseIds))
			{
				_cacheProvider.TermbaseCache.Set(termbase.Id, termbase);
				termbases.Add(termbase);
			}
		}

		return new FindTermbasesResponse { Termbases = termbases };
	}

	/// <summary>
	/// The termbases of the signed-in account.
	/// </summary>
	public List<LCTermbase> GetTermbases()
	{
		return GetClient(_apiContext.SelectedTenantId)?.GetTermbases() ?? new List<LCTermbase>();
	}

	/// <summary>
	/// The terms of the account's project termbases that occur in the text, with their places in it. A
	/// normal search looks for exact terms, any other the fuzzy kind the settings name.
	/// </summary>
	public List<TermMatch> LookupTerms(string tenant, string text, ILanguage source, ILanguage destination, SearchMode mode)
	{
		var searchType = mode == SearchMode.Normal ? SearchType.NORMAL : _providerSettings.SearchMode;
		var cacheParameters = new TermMatchCacheParameters(tenant, text, searchType, _providerSettings.FuzzySettings);
		var matches = _cacheProvider.TermMatchCache.GetFromCache(cacheParameters);
		if (matches != null)
		{
			return matches;
		}

		var termbaseIds = _projectSettings.GetTermbaseIdsByTenant(tenant);
		var client = GetClient(tenant);
		if (termbaseIds.Count == 0 || client == null)
		{
			return new List<TermMatch>();
		}

		var stopwatch = Stopwatch.StartNew();
		matches = client.LookupTerms(TerminologyConverter.ConvertToLookupTermsRequest(text, source, destination, _providerSettings, searchType, termbaseIds));
		_telemetryService.LogTelemetryEvent(TermLookupEvent, _providerSettings, source, destination, searchType, matches.Count, 1, stopwatch.ElapsedMilliseconds);
		_cacheProvider.TermMatchCache.SetInCache(cacheParameters, matches);
		return matches;
	}

	/// <summary>
	/// The account's terms that match the text, in the settings' languages (the provider sets them to the
	/// search's languages).
	/// </summary>
	public List<Term> SearchTerm(string tenant, string text, ILanguage source, ILanguage destination, SearchType? searchMode = null)
	{
		var client = GetClient(tenant);
		if (client == null)
		{
			return new List<Term>();
		}

		return client.FindTerms(tenant, text, _providerSettings, searchMode).Terms ?? new List<Term>();
	}

	private ITerminologyServiceClient GetClient(string tenant)
	{
		var translationService = _serviceBuilder.GetTranslationResourcesBFFService(tenant);
		return translationService == null
			? null
			: new TerminologyServiceClient(translationService, _loggerFactory.CreateLogger<TerminologyServiceClient>(), _projectSettings);
	}
}
