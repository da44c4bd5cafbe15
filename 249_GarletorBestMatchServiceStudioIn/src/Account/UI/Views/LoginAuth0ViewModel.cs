/*
 * Tracks the login browser's navigation and reports it through the event aggregator. The view
 * calls CheckUriStates on every navigation and ExtractAuthorizationCode on the redirect, which
 * publish a started-navigating flag and the authorization code. Two internal flags keep progress
 * between calls, and ResetNavigation clears them before a new attempt.
 */
using System;
using System.Web;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    public class LoginAuth0ViewModel : ValidationViewModelBase, IAuthenticationViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly INetworkConnectivity _connectivity;

        public LoginAuth0ViewModel(IEventAggregator eventAggregator, INetworkConnectivity connectivity) 
        {
            _eventAggregator = eventAggregator;
            _connectivity = connectivity;
        }

        /// <summary>
        /// Any status other than Disconnected counts as online.
        /// </summary>
        public bool IsStudioOnline => _connectivity.Status != ConnectivityStatus.Disconnected;

        public bool NeedsClearingCookies { get; set; }

        public string? Uri
        {
            get => Get<string>(nameof(Uri));
            set => Set(name: nameof(Uri), value: value);
        }

        // Indicates that this uri was navigate to previously
        internal bool _hasPassedThroughLoginUri;

        // Indicates that Login has finished
        internal bool _hasPublished;

        /// <summary>
        /// Reads the code query parameter. When it is absent, the published event carries null and
        /// null is also returned.
        /// </summary>
        public string? ExtractAuthorizationCode(Uri redirectUri)
        {
            var query = HttpUtility.ParseQueryString(redirectUri.Query);
            var code = query.Get("code");

            _eventAggregator.Publish(new ExtractedAuthorizationCodeEvent(code!));
            return code;
        }

        public void CheckUriStates(string? uri)
        {
            if (uri == null)
            {
                return;
            }

            // Matching is a plain, case-sensitive substring search on the whole URI, so the word
            // may appear in the host, path or query.
            if (uri.Contains("login"))
            {
                _hasPassedThroughLoginUri = true;
            }

            // For example, a URI containing login followed by one containing authorize publishes
            // true once; a later authorize URI falls through to the next checks. A callback URI
            // publishes true every time, even after an earlier publish, and a decision URI
            // publishes false without changing the flags.
            if (_hasPassedThroughLoginUri && uri.Contains("authorize") && !_hasPublished)
            {
                _eventAggregator.Publish(new WebBrowserStartedNavigating(true));
                _hasPublished = true;
            }
            else if (uri.Contains("callback"))
            {
                _eventAggregator.Publish(new WebBrowserStartedNavigating(true));
                _hasPublished = true;
            }
            else if (uri.Contains("decision"))
            {
                _eventAggregator.Publish(new WebBrowserStartedNavigating(false));
            }
        }

        public void ResetNavigation()
        {
            _hasPassedThroughLoginUri = false;
            _hasPublished = false;
        }
    }
}
