/*
 * Models the UI settings tree returned under accountUISettings: link strings, display flags, and
 * nested objects for editor, translation management, user, customer, studio and email settings.
 * AccountUniversalEditorSettings, also declared here, is one of those nested objects. Every
 * property is optional and skips nulls, so a missing nested object arrives as null and a missing
 * flag as false. Callers must null-check each level before going deeper, for example
 * AccountUISettings, then EmailSettings, then EmailSenderSettings.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class AccountUISettings
    {
        /// <summary>
        /// Links and the logo are kept as the strings sent; nothing here validates or resolves
        /// them.
        /// </summary>
        [JsonProperty("helpAndSupportLink", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HelpAndSupportLink { get; set; }

        [JsonProperty("faqLink", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FaqLink { get; set; }

        /// <summary>
        /// Uses the same JSON key name as UserSettings.ShowProfileDetails, but it is a separate
        /// value at a different nesting level.
        /// </summary>
        [JsonProperty("showProfileDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowProfileDetails { get; set; }

        /// <summary>
        /// Null if the key is missing, so read it only after a null check.
        /// </summary>
        [JsonProperty("accountUniversalEditorSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AccountUniversalEditorSettings AccountUniversalEditorSettings { get; set; }

        [JsonProperty("logo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Logo { get; set; }

        [JsonProperty("accountTranslationManagementSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AccountTranslationManagementSettings AccountTranslationManagementSettings { get; set; }

        [JsonProperty("productOffering", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProductOffering { get; set; }

        [JsonProperty("documentationLink", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentationLink { get; set; }

        [JsonProperty("showWorkflows", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowWorkflows { get; set; }

        [JsonProperty("userSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UserSettings UserSettings { get; set; }

        [JsonProperty("showDashboard", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowDashboard { get; set; }

        [JsonProperty("customerSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CustomerSettings CustomerSettings { get; set; }

        [JsonProperty("studioSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StudioSettings StudioSettings { get; set; }

        [JsonProperty("showPublicApiDocumentation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowPublicApiDocumentation { get; set; }

        [JsonProperty("emailSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public EmailSettings EmailSettings { get; set; }
    }

    /// <summary>
    /// Editor options nested under accountUniversalEditorSettings: an editor name and one flag that
    /// is false when absent.
    /// </summary>
    public class AccountUniversalEditorSettings
    {
        [JsonProperty("universalEditorName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UniversalEditorName { get; set; }

        [JsonProperty("useMyTaskInboxRequest", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool UseMyTaskInboxRequest { get; set; }
    }
}
