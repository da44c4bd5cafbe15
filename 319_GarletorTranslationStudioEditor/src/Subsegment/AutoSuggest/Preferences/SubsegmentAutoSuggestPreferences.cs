/*
 * Keeps the subsegment auto-suggest switch and priority as user settings through the base class's
 * GetPreference and SetPreference, keyed by the name constants, with true and 11 when unset. Each
 * setter writes and raises a change event carrying Id only when the value differs. So
 * ResetToDefaults raises at most two events, and none when both values already hold their
 * defaults.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Subsegment.AutoSuggest.Preferences
{
    internal class SubsegmentAutoSuggestPreferences : IntellisensePreferences, ISubsegmentAutoSuggestPreferences
    {
        /// <summary>
        /// Id returns this value, so every change event this class raises carries it.
        /// </summary>
        public const string ID = "IntellisenseUserPreference-Subsegment";
        public const string EnableName = "IntellisenseUserPreference-Subsegment-Enabled";
        public const string PriorityName = "IntellisenseUserPreference-Subsegment-Priority";

        public const bool EnableDefault = true;
        public const int PriorityDefault = 11;

        public SubsegmentAutoSuggestPreferences(IUserSettingsService settingsService) : base(settingsService)
        {
        }

        public override string Id => ID;

        public void ResetToDefaults()
        {
            Enabled = EnableDefault;
            Priority = PriorityDefault;
        }

        public bool Enabled
        {
            get { return GetPreference(EnableName, EnableDefault); }
            set
            {
                if (Enabled != value)
                {
                    SetPreference(EnableName, value);
                    OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
                }
            }
        }

        public int Priority
        {
            get { return GetPreference(PriorityName, PriorityDefault); }
            set
            {
                if (Priority != value)
                {
                    SetPreference(PriorityName, value);
                    OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
                }
            }
        }
    }
}
