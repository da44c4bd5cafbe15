/*
 * Turns term requests from the editor (view, add, add-and-edit) into navigation of the embedded
 * termbase browser, and records a telemetry event for each action. It relies on
 * ITermbaseNavigationService for validation, parameters and URLs. It tracks the termbase currently
 * loaded so that a request for the same termbase only changes the page's parameters through
 * ChangeParameters, while any other termbase triggers a full Navigate to a new URL. The view must
 * assign the Navigate and ChangeParameters callbacks. HandleUserChanged clears the tracked
 * termbase so the next navigation reloads the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguageCloud.TerminologyProvider.Authentication;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Service;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.LanguageCloud.TerminologyProvider.Util;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Services;

namespace Garletor.LanguageCloud.TerminologyProvider.Ui.Terms
{
    /// <summary>
    /// ViewModel in charge of triggering navigation and telemetry commands
    /// </summary>
    public class TermsViewModel : ITermsViewModel
    {
        /// <summary>
        /// Names of the telemetry events sent by LogTelemetryEvent.
        /// </summary>
        private const string AddAndEditTermEvent = "Add and edit term";
        private const string AddTermEvent = "Add term";
        private const string ViewTermEvent = "View term";
        /// <summary>
        /// Property keys attached to each telemetry event.
        /// </summary>
        private const string UserKey = "User";
        private const string SourceKey = "Source";
        private const string TargetKey = "Target";
        private const string TerminologyComponent = "LC Terminology component";

        private readonly ITermbaseNavigationService _termbaseNavigationService;
        private readonly IAuthorizationService _authorizationService;
        private readonly ITelemetryService _telemetryService;
        private readonly IProviderSettings _providerSettings;

        private readonly ILanguageCloudProjectSettings _projectSettings;

        //most recently loaded termbase / the one that is currently loaded in the browser component
        private ProjectTermbase _loadedTermbase;

        public TermsViewModel(ITermbaseNavigationService termbaseParametersBuilder,
            IAuthorizationService authorizationService,
            ITelemetryService telemetryService,
            IProviderSettings providerSettings,
            ILanguageCloudProjectSettings projectSettings)
        {
            _termbaseNavigationService = termbaseParametersBuilder;
            _authorizationService = authorizationService;
            _telemetryService = telemetryService;
            _providerSettings = providerSettings;
            _projectSettings = projectSettings;
        }


        /// <summary>
        /// Assigned by the view. Both callbacks are invoked with ?.Invoke, so while they are
        /// unassigned a navigation sends nothing to the browser.
        /// </summary>
        public Action<string> Navigate { get; set; }

        public Action<string> ChangeParameters { get; set; }

        /// <summary>
        /// Shows the existing term first. Only when the source and target are not already present
        /// does it open the add form for that entry's termbase.
        /// </summary>
        public void AddAndEditTerm(Entry entry, string source, string target)
        {
            if (!_termbaseNavigationService.IsValidDefaultTermbase())
            {
                return;
            }

            if (entry is not TermEntry termEntry)
            {
                return;
            }

            JumpToTerm(entry);

            // no need to add the term if an identical one already exists
            if (IsDuplicate(termEntry, source, target))
            {
                return;
            }

            var termbaseId = termEntry.TermbaseId;
            // Clears the loaded termbase so NavigateToTermbase performs a full URL navigation
            // instead of a hash-parameter change, even though JumpToTerm may just have loaded this
            // same termbase.
            _loadedTermbase = null;
            var parameters = _termbaseNavigationService.BuildParameters(source, target, termEntry);
            LogTelemetryEvent(AddAndEditTermEvent);
            NavigateToTermbase(GetTermbase(termbaseId), parameters);
        }

        /// <summary>
        /// Adds to the default termbase, which IsValidDefaultTermbase has just confirmed is
        /// non-null.
        /// </summary>
        public void AddTerm(string source, string target)
        {
            if (!_termbaseNavigationService.IsValidDefaultTermbase())
            {
                return;
            }

            var parameters = _termbaseNavigationService.BuildParameters(source, target);
            LogTelemetryEvent(AddTermEvent);
            NavigateToTermbase(_projectSettings.DefaultTermbase, parameters);
        }

        /// <summary>
        /// Entries that are not TermEntry are ignored and logged to no telemetry.
        /// </summary>
        public void JumpToTerm(Entry entry)
        {
            if (entry is not TermEntry termEntry)
            {
                return;
            }

            LogTelemetryEvent(ViewTermEvent);

            var termbaseId = termEntry.TermbaseId;
            var termId = termEntry.TermId;
            var parameters = _termbaseNavigationService.BuildParameters(termId);
            NavigateToTermbase(GetTermbase(termbaseId), parameters);
        }

        /// <summary>
        /// Uses the termbase shown in the browser if there is one, otherwise the default. When both
        /// are null, IsValidDefaultTermbase shows the warning and returns false, so the call stops.
        /// </summary>
        public void OpenTranslationToolkit()
        {
            var termbase = _loadedTermbase ?? _termbaseNavigationService.DefaultTermbase;
            if (termbase == null && !_termbaseNavigationService.IsValidDefaultTermbase())
            {
                return;
            }

            _termbaseNavigationService.OpenTranslationToolkit(termbase);
        }

        /// <summary>
        /// The User property is always added, while source and target languages are added only when
        /// they resolve to non-null cultures.
        /// </summary>
        private void LogTelemetryEvent(string eventName)
        {
            var trackingEvent = new TrackingEvent(eventName);
            trackingEvent.Properties.Add(UserKey, _providerSettings.User);
            var sourceLanguage = _termbaseNavigationService.GetSourceLanguage();
            if (sourceLanguage != null)
            {
                trackingEvent.Properties.Add(SourceKey, sourceLanguage.Name);
            }

            var targetLanguage = _termbaseNavigationService.GetTargetLanguage();
            if (targetLanguage != null)
            {
                trackingEvent.Properties.Add(TargetKey, targetLanguage.Name);
            }

            _telemetryService.TrackEvent(trackingEvent);
        }

        /// <summary>
        /// Passing string.Empty keeps termId out of the parameters, so only the languages are sent.
        /// Nothing happens when the project has no termbases.
        /// </summary>
        public void NavigateToDefaultTermbase()
        {
            var termbase = _termbaseNavigationService.GetTermbaseForNavigation();
            if (termbase != null)
            {
                var parameters = _termbaseNavigationService.BuildParameters(string.Empty);
                NavigateToTermbase(termbase, parameters);
            }
        }

        /// <summary>
        /// Matches ids by exact string equality and returns null when no project termbase has the
        /// id.
        /// </summary>
        private ProjectTermbase GetTermbase(string termbaseId)
        {
            return _projectSettings.Termbases.FirstOrDefault(t => t.Id.Equals(termbaseId));
        }

        /// <summary>
        /// A view of the component is tracked on every call. When the termbase is already loaded,
        /// the parameters are joined with "&amp;" and pushed to the page without a reload.
        /// Otherwise the full URL is built, the termbase is recorded as loaded, and the browser
        /// navigates.
        /// </summary>
        private void NavigateToTermbase(ProjectTermbase termbase, Dictionary<string, string> queryStringParams)
        {
            _telemetryService.TrackView(TerminologyComponent);
            string parametersString;
            if (IsSameTermbase(termbase.Id))
            {
                parametersString = UrlBuilder.BuildParameters(queryStringParams, "&");
                ChangeParameters?.Invoke(parametersString);
            }
            else
            {
                var url = _termbaseNavigationService.GetTermbaseUrl(termbase, queryStringParams);
                _loadedTermbase = termbase;
                Navigate?.Invoke(url);
            }
        }

        private bool IsSameTermbase(string newTermbaseId)
        {
            return _loadedTermbase != null && _loadedTermbase.Id == newTermbaseId;
        }

        public string GetAuthorizationUrl()
        {
            return _authorizationService.GenerateAuthorizationRequest();
        }

        /// <summary>
        /// Forgets the loaded termbase so the next navigation rebuilds the full URL for the new
        /// user.
        /// </summary>
        public void HandleUserChanged()
        {
            _loadedTermbase = null;
        }

        /// <summary>
        /// Example: SearchText "Cat", source "cat", target "Katze", target language de-DE. The
        /// source matches ignoring case. If an entry language has Locale or Name "de-DE" and one of
        /// its terms has the value "katze", the result is true. An empty target counts as a
        /// duplicate once the source matches, and an entry with no languages is never a duplicate.
        /// </summary>
        private bool IsDuplicate(TermEntry termEntry, string source, string target)
        {
            if (!string.Equals(termEntry.SearchText, source, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (string.IsNullOrEmpty(target))
            {
                return true;
            }

            if (termEntry.Languages == null || !termEntry.Languages.Any())
            {
                return false;
            }

            var targetLanguage = _termbaseNavigationService.GetTargetLanguage();
            var matchingLanguages = termEntry.Languages.Where(l =>
                    string.Equals(l.Locale?.Name, targetLanguage?.Name, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(l.Name, targetLanguage?.Name, StringComparison.OrdinalIgnoreCase))
                .ToList();

            if (!matchingLanguages.Any())
            {
                return false;
            }

            return matchingLanguages.Any(l =>
                l.Terms != null && l.Terms.Any(t => string.Equals(t.Value, target, StringComparison.OrdinalIgnoreCase)));
        }
    }
}
