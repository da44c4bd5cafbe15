/*
 * Carries translation-management options nested in AccountUISettings: a project origin string and
 * four behaviour flags.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class AccountTranslationManagementSettings
    {
        [JsonProperty("projectOrigin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProjectOrigin { get; set; }

        /// <summary>
        /// Each flag reads false when its key is absent or null, because NullValueHandling.Ignore
        /// skips the null and leaves the bool default.
        /// </summary>
        [JsonProperty("showCreateProject", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowCreateProject { get; set; }

        [JsonProperty("sendProjectEmails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool SendProjectEmails { get; set; }

        [JsonProperty("showProjectProgress", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowProjectProgress { get; set; }

        [JsonProperty("createAdditionalTasks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CreateAdditionalTasks { get; set; }
    }
}
