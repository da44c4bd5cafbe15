/*
 * Builds the query parameters and URLs that the terminology web view needs in order to open a
 * Language Cloud termbase. Source and target languages come from the provider settings and are
 * mapped onto the closest language in the termbase chosen for navigation. The BuildParameters
 * overloads share one base dictionary of language names, then add a term id, concept id, entry
 * template or escaped term text as needed. GetTermbaseUrl and OpenTranslationToolkit both use
 * GetOwnerId to build a tenant owner id in the form "LC-<tenant>". No mutable state is held; every
 * value is read from the injected settings and services on each call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider.Authentication;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.LanguageCloud.TerminologyProvider.Properties;
using Garletor.LanguageCloud.TerminologyProvider.Service;

namespace Garletor.LanguageCloud.TerminologyProvider.Ui.Terms
{
    internal class TermbaseNavigationService : ITermbaseNavigationService
    {
        /// <summary>
        /// Keys of the query parameters that the termbase web page reads.
        /// </summary>
        private const string EntryTemplateId = "entryTemplateId";
        private const string ConceptId = "conceptId";
        private const string SourceLanguageName ="langTx";
        private const string TargetLanguageName = "langTr";
        private const string TermId = "termId";
        /// <summary>
        /// Placeholders inside the loading URL from the authentication service, replaced in
        /// GetTermbaseUrl.
        /// </summary>
        private const string TermbaseIdFormat = "{termbaseId}";
        private const string TenantIdFormat = "{tenantId}";
        private const string SourceTerm = "termTx";
        private const string TargetTerm = "termTr";

        private readonly ILanguageCloudProjectSettings _projectSettings;
        private readonly IProviderSettings _providerSettings;        
        private readonly IApiContext _apiContext;
        private readonly IMessageService _messageService;
        private readonly IAuthenticationService _authenticationService;
        
        public TermbaseNavigationService(
            ILanguageCloudProjectSettings projectSettings, IProviderSettings providerSettings,
            IApiContext apiContext, IMessageService messageService, IAuthenticationService authenticationService)
        {
            _projectSettings = projectSettings;
            _providerSettings = providerSettings;
            _apiContext = apiContext;
            _messageService = messageService;
            _authenticationService = authenticationService;
        }

        public ProjectTermbase DefaultTermbase => _projectSettings.DefaultTermbase;

        public CultureInfo GetSourceLanguage()
        {
            return ChooseClosestLanguageMatch(_providerSettings.SourceLanguage);
        }

        public CultureInfo GetTargetLanguage()
        {
            return ChooseClosestLanguageMatch(_providerSettings.TargetLanguage);
        }

        /// <summary>
        /// Returns false and shows a warning when no default termbase is set. Language Cloud
        /// projects get a "no matching termbase" message, and other projects get a "no updateable
        /// termbase selected" message.
        /// </summary>
        public bool IsValidDefaultTermbase()
        {
            if (DefaultTermbase == null)
            {
                if(_projectSettings.IsLanguageCloudProject)
                {
                    _messageService.ShowWarning(Resources.NoMatchingLCTermbaseWarning, Resources.NoMatchingLCTermbaseTitle);
                }
                else
                {
                    _messageService.ShowWarning(Resources.LanguageCloudError_NoUpdateableTermbaseSelected,
                        Resources.LCTerminologyProviderName);
                }

                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Reads DefaultTermbase.Id, so it expects a non-null default termbase, which callers check
        /// first with IsValidDefaultTermbase. The entry template id is added only when the project
        /// maps one to that termbase.
        /// </summary>
        public Dictionary<string, string> BuildParameters(string source, string target)
        {
            var parameters = BuildParameters();
            if (_projectSettings.TermbaseEntryTemplateMapping.TryGetValue(DefaultTermbase.Id, out var entryTemplateId))
            {
                parameters.Add(EntryTemplateId, entryTemplateId);
            }

            AddTextParameters(source, target, parameters);

            return parameters;
        }

        /// <summary>
        /// Parameters for adding a term against an existing entry: language names, termId,
        /// conceptId and the escaped source and target text.
        /// </summary>
        public Dictionary<string, string> BuildParameters(string source, string target, TermEntry termEntry)
        {
            var parameters = BuildParameters(termEntry.TermId);
            parameters.Add(ConceptId, termEntry.ConceptID);
            AddTextParameters(source, target, parameters);

            return parameters;
        }

        /// <summary>
        /// Each call starts a new dictionary, so the Add calls that follow cannot meet duplicate
        /// keys. A language value may be null when the language lookup returns null. A null or
        /// empty termId is left out.
        /// </summary>
        public Dictionary<string, string> BuildParameters(string termId = null)
        {
            var parameters = new Dictionary<string, string>
            {
                {SourceLanguageName,GetSourceLanguage()?.Name},
                {TargetLanguageName,GetTargetLanguage()?.Name}
            };

            if (!string.IsNullOrEmpty(termId))
            {
                parameters.Add(TermId, termId);
            }

            return parameters;
        }

        /// <summary>
        /// The tenant id is resolved before the placeholders are substituted. For example,
        /// "{termbaseId}" becomes termbase.Id and "{tenantId}" becomes something like "LC-xyz".
        /// </summary>
        public string GetTermbaseUrl(ProjectTermbase termbase, Dictionary<string, string> parameters)
        {
            var ownerId = GetOwnerId(termbase);
            var termbaseUrl = _authenticationService.GetTermbaseLoadingUrl(parameters);
            termbaseUrl = termbaseUrl.Replace(TermbaseIdFormat, termbase.Id);
            termbaseUrl = termbaseUrl.Replace(TenantIdFormat, ownerId);
            return termbaseUrl;
        }

        /// <summary>
        /// Falls back to the first project termbase when no default is set, and returns null when
        /// the project has none.
        /// </summary>
        public ProjectTermbase GetTermbaseForNavigation()
        {
            return DefaultTermbase ?? _projectSettings.Termbases.FirstOrDefault();
        }

        public void OpenTranslationToolkit(ProjectTermbase termbase)
        {
            var parameters = BuildParameters();
            _authenticationService.OpenTerminologyAppInTranslationToolkit(termbase.Id, GetOwnerId(termbase), parameters);
        }

        /// <summary>
        /// The text is percent-encoded, so "red car" becomes "red%20car". The target key is added
        /// only when the target text is non-empty, while the source is always added.
        /// </summary>
        private static void AddTextParameters(string source, string target, Dictionary<string, string> parameters)
        {
            parameters.Add(SourceTerm, Uri.EscapeDataString(source));
            if (!string.IsNullOrEmpty(target))
            {
                parameters.Add(TargetTerm, Uri.EscapeDataString(target));
            }
        }

        /// <summary>
        /// Needs a non-null navigation termbase and language. It returns the termbase language
        /// whose name equals the language or its parent. For example, with de-AT, a termbase
        /// holding "de" yields "de". If nothing matches, the original culture is returned.
        /// </summary>
        private CultureInfo ChooseClosestLanguageMatch(CultureInfo language)
        {
            var termbase = GetTermbaseForNavigation();
            var matchingLanguageFolder = termbase.Languages.FirstOrDefault(l =>
                string.Equals(l.Name, language.Name) || string.Equals(l.Name, language.Parent.Name));
            return matchingLanguageFolder ?? language;
        }

        /// <summary>
        /// With selected tenant "abc": a termbase tenant of null or "abc" gives "LC-abc", and a
        /// tenant of "xyz" gives "LC-xyz".
        /// </summary>
        private string GetOwnerId(ProjectTermbase termbase)
        {
            return termbase.Tenant == null || termbase.Tenant == _apiContext.SelectedTenantId
                ? $"LC-{_apiContext.SelectedTenantId}"
                : $"LC-{termbase.Tenant}";
        }
    }
}
