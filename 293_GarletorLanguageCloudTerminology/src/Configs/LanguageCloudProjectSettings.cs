/*
 * Keeps the list of termbases tied to a terminology provider, stored as Base64-encoded JSON in one
 * query parameter of the provider's URI. The constructor decodes that list once, takes names and
 * tenants from the provider settings and flags revoked termbases. SyncTermbases later applies the
 * user's selection, rebuilds the provider settings, encodes the list into a new provider URI and
 * persists the settings. Read properties show only available termbases; for Language Cloud
 * projects the default termbase comes from the language direction and is not stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider.Helpers;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.LanguageCloud.TerminologyProvider.Service;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.Model;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider.Configs
{
    /// <summary>
    /// Implementation of <see cref="ILanguageCloudProjectSettings"/>
    /// </summary>
    public class LanguageCloudProjectSettings : ILanguageCloudProjectSettings, IProjectSettings
    {
        /// <summary>
        /// Query-string key for the encoded termbase list; ReadTermbasesFromProject and
        /// SaveTermbases both use it, so reading and writing stay in step.
        /// </summary>
        private const string TermbasesUriKey = "termbasesV1";

        private readonly ILanguageCloudTerminologyProvider _provider;
        private readonly IProviderSettings _providerSettings;
        private readonly IPersistenceService _persistenceService;
        private readonly ITelemetryService _telemetryService;
        private readonly IApiContext _apiContext;

        private ProjectTermbases _projectTermbases;
        /// <summary>
        /// Tenant of the current login, used in place of a missing tenant on a termbase.
        /// </summary>
        private string LoggedInTenant => _apiContext.SelectedTenantId;

        public bool IsLanguageCloudProject { get; private set; }

        /// <summary>
        /// Collection of the available termbases of the project.
        /// </summary>
        public virtual List<ProjectTermbase> Termbases => _projectTermbases.Termbases.Where(t => t.Available).ToList();

        /// <summary>
        /// With no stored id, a Language Cloud project picks by source and target language and
        /// falls back to the first available termbase; otherwise the stored id is looked up among
        /// available termbases only, so an id of an unavailable termbase gives null.
        /// </summary>
        public virtual ProjectTermbase DefaultTermbase
        {
            get
            {
                if (_projectTermbases.DefaultTermbaseId == null)
                {
                    ProjectTermbase defaultTermbase = null;
                    if (IsLanguageCloudProject)
                    {
                        defaultTermbase = DefaultTermbaseFinder.GetDefaultTermbaseForLanguageDirection(Termbases,
                            _providerSettings.SourceLanguage, _providerSettings.TargetLanguage);
                    }

                    return defaultTermbase ?? Termbases.FirstOrDefault();
                }

                return Termbases.FirstOrDefault(t => t.Id.Equals(_projectTermbases.DefaultTermbaseId));
            }
            set
            {
                // Language Cloud projects ignore the setter, because SyncTermbases clears their
                // stored id and the getter works out the default itself.
                if (!IsLanguageCloudProject)
                {
                    _projectTermbases.DefaultTermbaseId = value?.Id;
                    SaveTermbases();
                }
            }
        }
        public virtual List<string> Tenants
        {
            get
            {
                // For example, tenants [null, "A", null] with logged-in tenant "B" become ["A",
                // "B"] once nulls are swapped and duplicates removed.
                var tenants = _projectTermbases.Termbases.Where(t => t.Available).Select(t => t.Tenant).ToList();
                // Termbases added before the "tenant" property was introduced are by default the personal termbases of the currently logged in user.
                if (tenants.Any(t => t == null))
                {
                    tenants.RemoveAll(t => t == null);
                    tenants.Add(LoggedInTenant);
                }
                return tenants.Distinct().ToList();
            }
        }

        /// <summary>
        /// The available termbases that reach the user through another account's sharing token.
        /// </summary>
        public IEnumerable<ProjectTermbase> SharedTermbases => Termbases.Where(t => !string.IsNullOrEmpty(t.SharingToken));

        public IList<DefinitionLanguage> DefinitionLanguages { get; } = new List<DefinitionLanguage>();

        public Dictionary<string, string> TermbaseEntryTemplateMapping { get; set; } = new Dictionary<string, string>();

        public LanguageCloudProjectSettings(ILanguageCloudTerminologyProvider provider,
            IProviderSettings providerSettings,
            IPersistenceService persistenceService,
            ITelemetryService telemetryService,
            IApiContext apiContext,
            bool isLanguageCloudProject)
        {
            IsLanguageCloudProject = isLanguageCloudProject;
            _provider = provider;
            _providerSettings = providerSettings;
            _persistenceService = persistenceService;
            _telemetryService = telemetryService;
            _apiContext = apiContext;
            // The list is read during construction, so _projectTermbases is never null for the
            // other members.
            ReadTermbasesFromProject();
        }

        private void ReadTermbasesFromProject()
        {
            // Null when the provider URI has no query or no such key.
            var building = GetQueryParameter(TermbasesUriKey);

						if(building != null)
            {
                // This reverses SaveTermbases: Base64 to UTF-8 JSON to ProjectTermbases; invalid
                // Base64 makes Convert.FromBase64String throw, and that happens inside the
                // constructor.
                var json = Encoding.UTF8.GetString(Convert.FromBase64String(building));
                _projectTermbases = JsonConvert.DeserializeObject<ProjectTermbases>(json);
                // Names and tenants from the provider settings overwrite the decoded ones, matched
                // by id.
                UpdateProjectTermbases(_projectTermbases.Termbases, _providerSettings.Termbases);
                // Ids that the provider settings list as revoked are flagged Revoked on the
                // matching project termbases.
                _projectTermbases.Termbases.Where(t => _providerSettings.RevokedTermbases.Contains(t.Id)).ToList().ForEach(t => t.Revoked = true);
            
                var evt = new TrackingEvent("LC Termbases Loaded");
                evt.Properties.Add("User", _providerSettings.User);
                evt.Properties.Add("Termbases", json);
                _telemetryService.TrackEvent(evt);
            }
            else
            {
                // With no stored list, start empty with no default id.
                _projectTermbases = new ProjectTermbases { Termbases = new List<ProjectTermbase>() };
            }
        }

        private void UpdateProjectTermbases(List<ProjectTermbase> projectTermbases, List<TermbaseEntry> settingsTermbases)
        {
            foreach (var projectTermbase in projectTermbases)
            {
                var settingsTermbase = settingsTermbases.FirstOrDefault(t => t.Id == projectTermbase.Id);
                // Project termbases with no settings entry keep the name and tenant decoded from
                // the URI.
                if (settingsTermbase == null) continue;

                projectTermbase.TermbaseName = settingsTermbase.Name;
                projectTermbase.Tenant = settingsTermbase.TenantId;
            }
        }

        /// <summary>
        /// For the logged-in tenant, termbases with no tenant count as its own, as in Tenants; any
        /// other tenant needs an exact match, and only available termbases are returned.
        /// </summary>
        public List<string> GetTermbaseIdsByTenant(string tenant)
        {
            if (tenant == LoggedInTenant)
            {
                return _projectTermbases.Termbases.Where(t => (string.IsNullOrEmpty(t.Tenant) || t.Tenant == LoggedInTenant) && t.Available).Select(t => t.Id).ToList();
            }

            return _projectTermbases.Termbases.Where(t => string.Equals(t.Tenant, tenant) && t.Available).Select(t => t.Id).ToList();
        }

        /// <summary>
        /// Order matters: new used termbases are appended first, unused ones are dropped, the
        /// default is set, tenant and sharing data and revoked ids are updated on the pruned list,
        /// and only then are settings rebuilt, the URI rewritten and settings persisted.
        /// </summary>
        public void SyncTermbases(List<TermbaseModel> termbases)
        {
            AppendNewTermbases(termbases);
            // Example: project [A, B] with model [A used, B unused, C used] becomes [A, B, C]
            // after appending and [A, C] after this removal.
            _projectTermbases.Termbases.RemoveAll(pt => !termbases.Any(t => t.IsUsed && t.Id.Equals(pt.Id)));

            if (!IsLanguageCloudProject)
            {
                var defaultTermbase = termbases.FirstOrDefault(t => t.IsDefault);
                _projectTermbases.DefaultTermbaseId = defaultTermbase?.Id;
            }
            else
            {
                // Language Cloud projects never store a default id; the DefaultTermbase getter
                // works it out from the languages.
                _projectTermbases.DefaultTermbaseId = null;
            }

            UpdateProjectTermbasesFromModel(termbases);
            UpdateRevokedTermbases();

            // Provider settings end up with one entry per used termbase.
            _providerSettings.Termbases.Clear();
            _providerSettings.Termbases.AddRange(termbases.Where(t => t.IsUsed).Select(CreateTermbaseEntry));
            SaveTermbases();

            // Settings are persisted only after the URI has been rewritten, so both reflect the
            // same selection.
            _persistenceService.AddSettings(_providerSettings, true);
        }

        private void UpdateProjectTermbasesFromModel(List<TermbaseModel> termbases)
        {
            foreach (var projectTermbase in _projectTermbases.Termbases)
            {
                var settingsTermbase = termbases.FirstOrDefault(t => t.Id == projectTermbase.Id);
                if (settingsTermbase == null) continue;

                projectTermbase.Tenant = settingsTermbase.TenantId;
                projectTermbase.CanShare = settingsTermbase.CanShare;
            }
        }

        private void AppendNewTermbases(List<TermbaseModel> termbases)
        {
            termbases.Where(t => t.IsUsed && _projectTermbases.Termbases.All(pt => !pt.Id.Equals(t.Id)))
                .ToList()
                .ForEach(t =>
                {
                    // New entries carry only the id; tenant and CanShare are filled later by
                    // UpdateProjectTermbasesFromModel.
                    _projectTermbases.Termbases.Add(new ProjectTermbase { Id = t.Id });
                });
        }

        private void UpdateRevokedTermbases()
        {
            // An id leaves the revoked list once a project termbase with that id is available; ids
            // of termbases flagged Revoked are then added, skipping ids already listed so none
            // repeat.
            _providerSettings.RevokedTermbases.RemoveAll(rtid => _projectTermbases.Termbases.Any(t => t.Id.Equals(rtid) && t.Available));
            _providerSettings.RevokedTermbases.AddRange(_projectTermbases.Termbases.Where(t => t.Revoked && !_providerSettings.RevokedTermbases.Contains(t.Id)).Select(t => t.Id).ToList());
        }

        public bool TermbaseIsUsed(string termbaseId)
        {
            var termbase = _projectTermbases.Termbases.FirstOrDefault(t => t.Id.Equals(termbaseId));
            // False when the id is not in the project at all, otherwise true unless the termbase
            // is Disabled.
            return termbase != null && !termbase.Disabled;
        }

        private void SaveTermbases()
        {
            foreach (var termbase in _projectTermbases.Termbases)
            {
                // Missing tenants are filled before serializing, so the stored JSON always names a
                // tenant.
                if (termbase.Tenant == null)
                {
                    termbase.Tenant = LoggedInTenant;
                }
            }

            var json = JsonConvert.SerializeObject(_projectTermbases);
            var building = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
            // The other query parameters of the current URI are kept and only the termbase key is
            // replaced; the result goes to TerminologyProviderUri.
            var builder = new UriBuilder(_provider.Uri);
            var queryString = HttpUtility.ParseQueryString(builder.Query);
            queryString.Set(TermbasesUriKey, building);
            builder.Query = queryString.ToString();
            _provider.TerminologyProviderUri = builder.Uri;
        }

        private string GetQueryParameter(string key)
        {
            // There may be no query at all (e.g. for old termbase provider uris)
            if (_provider?.Uri == null || string.IsNullOrEmpty(_provider.Uri.Query))
                return null;

            // ParseQueryString decodes the query, and Get returns null when the key is absent.
            var queryParameters = HttpUtility.ParseQueryString(_provider.Uri.Query);
            return queryParameters.Get(key);
        }

        /// <summary>
        /// Maps one used termbase to its settings entry; CanShare is not carried over.
        /// </summary>
        private TermbaseEntry CreateTermbaseEntry(TermbaseModel termbase)
        {
            return new TermbaseEntry
            {
                Id = termbase.Id,
                Name = termbase.Name,
                TenantId = termbase.TenantId,
                IsDefault = termbase.IsDefault
            };
        }

	    /// <summary>
	    /// The languages are only stored; for Language Cloud projects the DefaultTermbase getter
	    /// reads them on its next access.
	    /// </summary>
	    public void SetActiveLanguages(CultureInfo sourceLanguage, CultureInfo targetLanguage)
	    {
			_providerSettings.SourceLanguage = sourceLanguage;
		    _providerSettings.TargetLanguage = targetLanguage;
	    }
	}
}
