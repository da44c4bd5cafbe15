/*
 * User-management display flags nested in AccountUISettings; each is false when its key is absent
 * or null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class UserSettings
    {
        [JsonProperty("showEditProfileOnUserInvite", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowEditProfileOnUserInvite { get; set; }

        [JsonProperty("showProfileDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowProfileDetails { get; set; }

        [JsonProperty("showGuests", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowGuests { get; set; }

        /// <summary>
        /// Bound to showServiceUsers; the property keeps that exact lower-case spelling, so callers
        /// must use it as written.
        /// </summary>
        [JsonProperty("showServiceUsers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool showServiceUsers { get; set; }
    }
}
