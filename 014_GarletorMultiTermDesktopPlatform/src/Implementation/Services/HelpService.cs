/*
 * Opens online help pages by handing a URL to Process.Start, and records viewed topics with
 * telemetry. OnStart builds the base URL from the settings' help address and product id with a
 * fixed en-US segment. It also caches the UI language, so it must run before ShowContextHelp or
 * SearchOnHelp. Both entry points first build an en-US URL, then pass it through
 * SwitchHelpUriLanguage, which swaps in the UI language only when that language differs and is
 * supported. Launch failures are swallowed and reported as false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using Garletor.MultiTerm.Desktop.Platform.Services;
using System.Windows.Forms;
using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.Properties;
using MultiTerm.Core.Telemetry;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    /// <summary>
    /// Implementation of <see cref="IHelpService"/>.
    /// </summary>
    internal class HelpService : AbstractService, IHelpService
    {
        private string _onlineUrl;
        private Properties.Settings _settings = Properties.Settings.Default;

        /// <summary>
        /// Called by the studio platform when the service is started.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // With help address H and product id P this yields H/P/en-US/, and a context topic is
            // appended directly after the trailing slash.
            _onlineUrl = string.Format("{0}/{1}/{2}/", _settings.OnlineHelpUrl, _settings.OnlineHelpProductId, DEFAULT_LANG);
            IResourceService resourceService = Context.GetService<IResourceService>();
            // CreateSpecificCulture turns a neutral UI language such as "de" into a
            // region-qualified name such as "de-DE", the form compared against DEFAULT_LANG and
            // the supported list.
            _language = CultureInfo.CreateSpecificCulture(resourceService.UILanguage.Name).Name;
        }

        #region IHelpService Members
        private string _language;
        private const string DEFAULT_LANG = "en-US";

        /// <summary>
        /// Gets or sets a value indicating whether online help topics should always be shown in the current
        /// browser (or whether a new browser window should be opened).
        /// </summary>
        public bool UseCurrentBrowser { get; set; }

        /// <summary>
        /// Show context sensitive help in an HTML help window.
        /// </summary>
        /// <param name="topic">The topic to show.</param>
        public void ShowContextHelp( string topic )
        {
            ShowHelpInWebBrowser(topic);
            TrackHelpTopic(topic);
        }

        private void TrackHelpTopic(string helpTopic)
        {
            // No event is sent while telemetry is off; a null or empty topic still sends the
            // event, just without the Topic name/value pair.
            if (!Telemetry.IsEnabled)
                return;

            List<string> customPropertiesList = new List<string>();
            if (!string.IsNullOrEmpty(helpTopic))
            {
                customPropertiesList.Add("Topic");
                customPropertiesList.Add(helpTopic);
            }
            TelemetryHelper.TrackSimpleEvent("Help Topics", customPropertiesList);
        }

        private bool ShowHelpInWebBrowser(string topic)
        {
            string targetUrl = _onlineUrl + topic;
            targetUrl = SwitchHelpUriLanguage(targetUrl);

            return ShowInternetBrowser(targetUrl);

        }

        /// <summary>
        /// Any launch exception, including the Win32Exception raised when nothing can open the
        /// target, becomes a false result instead of propagating.
        /// </summary>
        internal static bool ShowInternetBrowser(string targetUrl)
        {
            try
            {
                Process.Start(targetUrl);
                return true;
            }
            catch (Win32Exception)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string SwitchHelpUriLanguage(string uri)
        {
            // Replace swaps every en-US substring, not only the path segment. For example, with
            // fr-FR supported, H/P/en-US/topic becomes H/P/fr-FR/topic, while an unsupported
            // language keeps the English URL.
            if (!_language.Equals(DEFAULT_LANG))
            {
                if (StudioPlatform.SupportedLanguages.Contains(_language))
                    uri = uri.Replace(DEFAULT_LANG, _language);
            }

            return uri;
        }

        /// <inheritdoc />
        public void SetMapLocation( string directory )
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool HasInitialisedTopicMap { get; private set; }

        private const string _version = "v5";

        /// <summary>
        /// Slots: {0} help address, {1} language segment, {2} version, {3} query inserted as given.
        /// The lang=en-US inside the encoded search part is also swapped by SwitchHelpUriLanguage.
        /// </summary>
        private const string _helpUrlForSearch = "{0}/LiveContent/content/{1}/GARLETOR%20Drarovex%20Studio%20Help-{2}/#url=/LiveContent/web/search.xql%3Fc%3Dt%26pub%3DSDL+Drarovex+Studio+Help-{2}%26lang%3Den-US%26action%3Dsearch%26query%3D{3}&sid=lcSearch.runSearch&currentQuery={3}&currentScope=&eventType=lcSearch.runSearch";

        public void SearchOnHelp(string queryString)
        {
            var helpUrlForSearch = string.Format(_helpUrlForSearch, _settings.OnlineHelpUrl, DEFAULT_LANG, _version, queryString);
            var targetUrl = SwitchHelpUriLanguage(helpUrlForSearch);
			ShowInternetBrowser(targetUrl);
		}
		#endregion
	}
}
