/*
 * Holds the process-wide connection state for API calls: base URL, credentials, session ID and the
 * session timer, together with the subscription and language caches. AbstractApiClient reads these
 * values when it builds requests. It calls RefreshSession when the session is missing or stale and
 * UpdateSessionTimeout after each successful response.
 */
using System;
using Garletor.LanguageCloud.Common.Caches;
using Garletor.LanguageCloud.Common.Configuration;

namespace Garletor.LanguageCloud.Common
{
    public sealed class ApiContext
    {
        public string ApiUrl { get; set; }
        public string ApiKey { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string SessionID { get; set; }

        /// <summary>
        /// 30 minutes, or 1,800,000 ms, measured from construction or from the last successful
        /// request.
        /// </summary>
        private const int SESSION_TIMEOUT_MS = 30 * 60 * 1000;
        private DateTime sessionTimestamp;

        /// <summary>
        /// Private, so the only instance is the one held by Nested and reached through Current.
        /// </summary>
        private ApiContext()
        {
            sessionTimestamp = DateTime.Now;
            SubscriptionCache = new SubscriptionCache();
            LanguageCache = new LanguageCache();
        }

        public static ApiContext Current
        {
            get { return Nested.Instance; }
        }

        /// <summary>
        /// True once more than 30 minutes have passed since the timestamp was last set. It says
        /// nothing about whether SessionID is filled.
        /// </summary>
        public bool SessionExpired
        {
            get
            {
                return
                    (DateTime.Now - sessionTimestamp).TotalMilliseconds >
                    SESSION_TIMEOUT_MS;
            }
        }

        public string ApplicationKey
        {
            get
            {
                return LanguageCloudSettings.Current.ApplicationKey;
            }
        }

        /// <summary>
        /// Delegates to the settings; the first read may generate the ID and save it to the
        /// application config.
        /// </summary>
        public string ApplicationInstanceID
        {
            get
            {
                return LanguageCloudSettings.Current.ApplicationInstanceID;
            }
        }

        public ISubscriptionCache SubscriptionCache { get; set; }

        public ILanguageCache LanguageCache { get; set; }

        public void UpdateSessionTimeout()
        {
            this.sessionTimestamp = DateTime.Now;
        }

        /// <summary>
        /// Replaces SessionID with the helper's result. The subscription cache is reloaded only
        /// when a non-empty ID comes back.
        /// </summary>
        public void RefreshSession()
        {
            var helper = new HelperApiClient();
            SessionID = helper.RefreshSessionId();

            // refresh the subscription cache after refreshing the session only if the user actually logged in
            if (!String.IsNullOrEmpty(this.SessionID))
            {
                this.SubscriptionCache.Refresh();
            }
        }

        /// <summary>
        /// Holds the single ApiContext instance, which the runtime creates when Nested is first
        /// initialized.
        /// </summary>
        private class Nested
        {
            internal static readonly ApiContext Instance = new ApiContext();
        }
    }
}
