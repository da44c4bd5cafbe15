/*
 * Presents the termbases a project uses in the cloud as one terminology provider. The constructor
 * puts the provider settings in the process-wide SettingsStorage and builds the project settings,
 * a TerminologyService over the telemetry-wrapped cache, and a SharingService that is created on
 * first use. Initialize needs a valid session, then activates sharing tokens and loads the
 * definition. Search and SearchAndMarkup set the active languages first, then query each of the
 * project's tenants in turn. They keep every hit's Entry in _entries so GetEntry can return it
 * later, and Uninitialize clears that store.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider.Authentication;
using Garletor.LanguageCloud.TerminologyProvider.Caching;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Integration;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.LanguageCloud.TerminologyProvider.Properties;
using Garletor.LanguageCloud.TerminologyProvider.Service;
using Garletor.LanguageCloud.TerminologyProvider.Util;
using Garletor.LanguageCloud.TerminologyProvider.Util.ExceptionHandling;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.ProjectManagement;
using CoreStatus = Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.LanguageCloud.TerminologyProvider
{
	/// <summary>
	/// The termbases a project uses in the cloud, as one terminology provider. The address
	/// ("languagecloud.terminology://HOST/?termbasesV1=…") holds the project's termbases (see
	/// <see cref="LanguageCloudProjectSettings"/>); the calls go to the cloud the signed-in account points
	/// at, to each termbase's own account.
	/// </summary>
	public class LanguageCloudTerminologyProvider : ILanguageCloudTerminologyProvider
	{
		public const string UriScheme = "languagecloud.terminology";
		private const string DefaultHost = "languagecloud";

		private readonly IProviderSettings _providerSettings;
		private readonly IAuthenticationService _loginService;
		private readonly IMessageService _messageService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly ILoggerFactory _loggerFactory;
		private readonly ILogger<LanguageCloudTerminologyProvider> _logger;
		private readonly ITranslationResourcesBFFServiceBuilder _serviceBuilder;
		/// <summary>
		/// Lazy with its default mode builds the sharing service only once, on first read of
		/// SharingService, even if several threads read it at the same time.
		/// </summary>
		private readonly Lazy<SharingService> _sharingService;

		// The entries of the latest hits, by the id their search results carry.
		private readonly ConcurrentDictionary<int, Entry> _entries = new ConcurrentDictionary<int, Entry>();
		/// <summary>
		/// Filled either by the first read of Definition or by Initialize, which reloads it.
		/// </summary>
		private Definition _definition;
		private bool _isDefault;

		public LanguageCloudTerminologyProvider(Uri terminologyProviderUri, IProviderSettings providerSettings,
			IAuthenticationService loginService, PersistenceService persistenceService, ITelemetryService telemetryService,
			ILoggerFactory loggerFactory, IMessageService messageService, IApiClientBuilder apiClientBuilder, IApiContext apiContext,
			IEventAggregator eventAggregator, IProjectManagementService projectManagementService, IProjectsViewService projectsViewService)
		{
			TerminologyProviderUri = terminologyProviderUri ?? new Uri(UriScheme + "://" + DefaultHost + "/");
			_providerSettings = providerSettings ?? new ProviderSettings();
			_loginService = loginService;
			_messageService = messageService;
			_apiClientBuilder = apiClientBuilder;
			_loggerFactory = loggerFactory;
			_logger = loggerFactory.CreateLogger<LanguageCloudTerminologyProvider>();
			// Published at construction so that converters read these settings. SetActiveLanguages
			// publishes them again before each search.
			SettingsStorage.Instance.SetProviderSettings(_providerSettings);

			// A missing service or current project counts as not a cloud project.
			var isLanguageCloudProject = projectManagementService?.CurrentProject?.IsLCProject == true;
			ProjectSettings = new LanguageCloudProjectSettings(this, _providerSettings, persistenceService, telemetryService, apiContext, isLanguageCloudProject);
			_serviceBuilder = new TranslationResourcesBFFServiceBuilder(apiClientBuilder, apiContext, loggerFactory.CreateLogger<TranslationResourcesBFFServiceBuilder>());
			// The service gets the same project settings and provider settings objects that this
			// provider holds.
			TerminologyService = new TerminologyService(_serviceBuilder, ProjectSettings, _providerSettings, apiContext,
				new CacheProviderWithTelemetry(CacheProvider.Instance, telemetryService), new TerminologyTelemetryService(telemetryService), loggerFactory);
			_sharingService = new Lazy<SharingService>(CreateSharingService);
		}

		public Uri TerminologyProviderUri { get; set; }

		public LanguageCloudProjectSettings ProjectSettings { get; }

		public IProviderSettings ProviderSettings => _providerSettings;

		public ITerminologyService TerminologyService { get; }

		public SharingService SharingService => _sharingService.Value;

		public string Name => DefaultTermbaseName ?? Resources.LCTerminologyProviderName;

		public string Description => Resources.LCTerminologyProviderName;

		/// <summary>
		/// The Id is the whole address text, including its termbase query.
		/// </summary>
		public string Id => Uri.ToString();

		public Uri Uri => TerminologyProviderUri;

		public TerminologyProviderType Type => TerminologyProviderType.ServerBased;

		public bool IsReadOnly => false;

		public bool SearchEnabled => true;

		public string DefaultTermbaseName => ProjectSettings.DefaultTermbase?.TermbaseName;

		/// <summary>
		/// A read before Initialize loads the definition from the cloud on the spot.
		/// </summary>
		public Definition Definition => _definition ?? (_definition = LoadDefinition());

		public FilterDefinition ActiveFilter { get; set; }

		public bool IsInitialized { get; private set; }

		/// <summary>
		/// Whether the provider is the project's default termbase.
		/// </summary>
		public bool IsDefault => _isDefault;

		public CoreStatus.ITerminologyProviderStatus Status { get; private set; } = new CoreStatus.TerminologyProviderStatus(false, null);

		public static bool SupportsUri(Uri terminologyProviderUri)
		{
			return terminologyProviderUri != null && string.Equals(terminologyProviderUri.Scheme, UriScheme, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Signs in where no user is, activates the sharing tokens of the project's shared termbases and
		/// reads the termbases' fields and languages.
		/// </summary>
		public bool Initialize()
		{
			// A session found valid a short while ago is accepted without a new check. A failure
			// leaves the provider uninitialized, with a not-configured status.
			if (!_loginService.EnsureValidSessionWithElapsingTime())
			{
				Status = new CoreStatus.TerminologyProviderStatus(false, Resources.ProviderError_NotConfigured_line_1);
				return false;
			}

			// Tokens are activated before the definition is loaded, because loading it asks each
			// termbase's account for that termbase's details.
			SharingService.ActivateSharingTokens();
			_definition = LoadDefinition();
			Status = new CoreStatus.TerminologyProviderStatus(true, null);
			IsInitialized = true;
			return true;
		}

		public bool Uninitialize()
		{
			IsInitialized = false;
			// After this, GetEntry returns null for every earlier hit.
			_entries.Clear();
			return true;
		}

		public bool IsProviderUpToDate()
		{
			return true;
		}

		public void SetDefault(bool value)
		{
			_isDefault = value;
		}

		public IList<ILanguage> GetLanguages()
		{
			// Reading Definition here may load it from the cloud.
			return Definition.Languages.Cast<ILanguage>().ToList();
		}

		/// <summary>
		/// The cloud's termbases have no filters.
		/// </summary>
		public IList<FilterDefinition> GetFilters()
		{
			return new List<FilterDefinition>();
		}

		/// <summary>
		/// The entry of a hit the latest searches returned; null for any other id.
		/// </summary>
		public Entry GetEntry(int id)
		{
			// _entries holds every hit since the last Uninitialize. A later hit with the same id
			// replaces the earlier entry.
			return _entries.TryGetValue(id, out var entry) ? entry : null;
		}

		/// <summary>
		/// The terms of the project's termbases, in every account they belong to, that match the text in
		/// the source language; with targetRequired, only those translated into the destination language.
		/// </summary>
		public IList<SearchResult> Search(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired)
		{
			// The languages are set before any tenant is queried.
			SetActiveLanguages(source, destination);
			// Normal mode maps to an exact search. Any other mode passes no search type at all.
			var searchType = mode == SearchMode.Normal ? SearchType.NORMAL : (SearchType?)null;
			var results = new List<SearchResult>();
			foreach (var tenant in ProjectSettings.Tenants)
			{
				var terms = TerminologyService.SearchTerm(tenant, text, source, destination, searchType);
				foreach (var entry in EntryTermsConvertor.LoadTermsSearchResult(terms, _logger, !targetRequired))
				{
					// If two tenants return the same id, the last entry wins. Both results are
					// still added to the list.
					_entries[entry.Id] = entry;
					results.Add(new SearchResult { Id = entry.Id, Text = entry.SearchText, Score = entry.Score, Language = source });
				}
			}

			// Hits from all tenants are merged and ranked by score. For example, with two tenants
			// giving scores 90, 60 and 80, 70 and a maxResultsCount of 3, the result is 90, 80,
			// 70.
			return results.OrderByDescending(r => r.Score).Take(maxResultsCount).ToList();
		}

		/// <summary>
		/// The terms of the project's termbases that occur in the text, each with the places it occurs at.
		/// </summary>
		public IList<SearchMarkupResult> SearchAndMarkup(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired)
		{
			SetActiveLanguages(source, destination);
			var results = new List<SearchMarkupResult>();
			foreach (var tenant in ProjectSettings.Tenants)
			{
				// The mode is passed unchanged; LookupTerms maps Normal to an exact search and any
				// other mode to the settings' search kind.
				var matches = TerminologyService.LookupTerms(tenant, text, source, destination, mode);
				foreach (var entry in EntryTermsConvertor.LoadTermRecognitionTerms(matches))
				{
					// An entry with fewer than two languages has only the source term. It is
					// skipped when a target is required.
					if (targetRequired && entry.Languages.Count < 2)
					{
						continue;
					}

					_entries[entry.Id] = entry;
					// The start and length come from the first position, or are 0 and 0 when there
					// is none. The full list stays in Positions.
					var first = entry.Positions.FirstOrDefault();
					results.Add(new SearchMarkupResult
					{
						Id = entry.Id,
						Text = entry.SearchText,
						Score = entry.Score,
						Language = source,
						StartOffset = first?.Start ?? 0,
						Length = first?.Length ?? 0,
						Positions = entry.Positions
					});
				}
			}

			// Unlike Search, the results are not ranked. They keep the order of the tenants and
			// then are cut to maxResultsCount.
			return results.Take(maxResultsCount).ToList();
		}

		public void Dispose()
		{
			// Disposing only uninitializes the provider. It can be initialized again.
			Uninitialize();
		}

		private void SetActiveLanguages(ILanguage source, ILanguage destination)
		{
			ProjectSettings.SetActiveLanguages(source?.Locale, destination?.Locale);
			// The storage is shared by the whole process, so another provider may have put its own
			// settings there. Publishing again makes the converters read this provider's settings.
			SettingsStorage.Instance.SetProviderSettings(_providerSettings);
		}

		private Definition LoadDefinition()
		{
			// Conversion problems are reported through the message service.
			var errorHandler = new CloudTerminologyErrorHandler(new MessageHandlingStrategy(_messageService));
			// Termbases found in the cache are not requested. The others are requested in one call
			// per tenant.
			var termbases = TerminologyService.FindTermbase(ProjectSettings.Termbases);
			var fields = TermbaseDefinitionConverter.GetDescriptiveFields(termbases, errorHandler, _logger);
			var languages = TermbaseDefinitionConverter.GetDefinitionLanguages(termbases, errorHandler, ProjectSettings);
			return new Definition(fields, languages);
		}

		private SharingService CreateSharingService()
		{
			// The sharing client uses both the default BFF service and the per-tenant service
			// builder.
			var sharingServiceClient = new SharingServiceClient(_loggerFactory.CreateLogger<SharingServiceClient>(),
				_apiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>(), _serviceBuilder,
				new CloudExceptionParser(_loggerFactory.CreateLogger<CloudExceptionParser>()));
			return new SharingService(ProjectSettings, _loggerFactory.CreateLogger<SharingService>(), sharingServiceClient);
		}
	}
}
