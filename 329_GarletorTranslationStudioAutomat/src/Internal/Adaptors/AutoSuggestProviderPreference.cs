/*
 * Stores a plug-in provider's on/off flag and priority as two user preferences derived from one
 * id, and raises a preference-changed event only when a stored value actually changes.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal.Adaptors
{
    /// <summary>
    /// Whether a plug-in's auto-suggest provider is on, and its priority, kept with the user's intellisense preferences
    /// under the provider's extension id.
    /// </summary>
    internal class AutoSuggestProviderPreference : IntellisensePreferences, IIntellisensePreference
    {
        private const bool EnabledDefault = true;
        private const int PriorityDefault = 30;

        private readonly string _id;

        public AutoSuggestProviderPreference(IUserSettingsService settingsService, string extensionId) : base(settingsService)
        {
            // Both preference keys derive from this id; for extension id "x" they are
            // "IntellisenseUserPreference-x-Enabled" and "IntellisenseUserPreference-x-Priority".
            _id = "IntellisenseUserPreference-" + extensionId;
        }

        public override string Id => _id;

        public bool Enabled
        {
            get => GetPreference(_id + "-Enabled", EnabledDefault);
            set
            {
                // Comparing with the current stored value first means setting the same value
                // writes nothing and raises no event.
                if (Enabled != value)
                {
                    SetPreference(_id + "-Enabled", value);
                    OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
                }
            }
        }

        public int Priority
        {
            get => GetPreference(_id + "-Priority", PriorityDefault);
            set
            {
                if (Priority != value)
                {
                    SetPreference(_id + "-Priority", value);
                    OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
                }
            }
        }

        public void ResetToDefaults()
        {
            // Goes through the setters, so an event is raised only for a value that differs from
            // its default.
            Enabled = EnabledDefault;
            Priority = PriorityDefault;
        }
    }
}
