/*
 * Exposes the editor's user preferences on top of the user settings service. The constructor
 * fetches the "EditorService" group once, and the scalar preferences (last editing session,
 * restore action, auto-scroll, tag protection) read and write that group by string key. Each
 * larger preference object comes from the service's UserSettings the first time its property is
 * read. It is then cached in a matching field, so later reads return that same instance rather
 * than fetching the group again.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Editor.Autopropagate;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.TranslationStudio.Editor.TranslationEditor.TrackChanges;
using Garletor.TranslationStudio.Editor.TranslationMemory;
using Garletor.TranslationStudio.Editor.Terminology.HitListSettings;

namespace Garletor.TranslationStudio.Editor.Settings
{
    internal class EditorPreferences : IEditorPreferences
    {
        /// <summary>
        /// These strings are the keys stored in the "EditorService" group; renaming one makes
        /// existing saved values unreachable under the new key.
        /// </summary>
        private const string LastEditingSession_Preference = "LastEditingSession";
        private const string RestoreEditingSessionAction_Preference = "RestoreEditingSessionAction";
        private const string AutoScrollSource_Preference = "AutoScrollSource";
        private const string EnableTagProtection_Preference = "EnableTagProtection";

        private readonly IUserSettingsService _userSettingsService;
        private readonly ISettingsGroup _settings;

        /// <summary>
        /// Each of these lazy fields stays null until its property is first read, then holds the
        /// group returned at that point.
        /// </summary>
        private IAutopropagateSettings _lazyAutopropagateUserSettings;
        private ITranslationMemoryWindowSettings _lazyTranslationMemoryWindowSettings;
        private IConcordanceSearchWindowPreferences _lazyConcordanceSearchWindowPreferences;

        private ITranslatableDocumentEditorSettings _lazyDocumentEditorSettings;
        private ISubsegmentMatchesWindowSettings _lazySubsegmentMatchesWindowSettings;
        private IDisplaySettings _lazyDisplayUserSettings;
        private ILanguageFontSettings _lazyLanguageFontSettings;
        private IAutomationSettings _lazyAutomationUserSettings;
        private IHitListSettings _lazyNewHitListSettings;
        private ITrackChangesSettings _lazyTrackChangesSettings;
        private IImeIntellisenseBehaviorConfiguration _lazyImeIntellisenseBehaviorConfiguration;

        public EditorPreferences(IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;

            // Resolved once here, so every scalar property below shares this group instance.
            _settings = _userSettingsService.UserSettings.GetSettingsGroup("EditorService");
        }

        public bool HasSavedEditingSession
        {
            get
            {
                // Reads the same key as LastEditingSession, so this is true only when a non-empty
                // session string is stored; null and "" both count as no session.
                _settings.GetSetting(LastEditingSession_Preference, out string value);

                return !string.IsNullOrEmpty(value);
            }
        }

        public string LastEditingSession
        {
            get
            {
                _settings.GetSetting(LastEditingSession_Preference, out string value);

                return value;
            }
            set
            {
                // A null or empty value first resets the stored setting; the assignment below
                // still runs for every value, empty ones included.
                if (string.IsNullOrEmpty(value))
                {
                    _settings.GetSetting<string>(LastEditingSession_Preference).Reset();
                }

                _settings.GetSetting<string>(LastEditingSession_Preference).Value = value;
            }
        }

        public RestoreEditingSessionAction RestoreEditingSessionAction
        {
            get
            {
                // When nothing has been stored under this key, the getter falls back to AlwaysAsk.
                return _settings.GetSetting(RestoreEditingSessionAction_Preference, RestoreEditingSessionAction.AlwaysAsk);
            }
            set
            {
                _settings.GetSetting<RestoreEditingSessionAction>(RestoreEditingSessionAction_Preference).Value = value;
            }
        }

        public IConcordanceSearchWindowPreferences ConcordanceSearchWindowPreferences
        {
            get
            {
                // The group id "ConcordanceSearchWindowPreferences" is the stored name; the
                // concrete type given is what the service builds for it.
                return _lazyConcordanceSearchWindowPreferences ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<ConcordanceSearchWindowPreferences>("ConcordanceSearchWindowPreferences");
            }
        }

        public ITranslationMemoryWindowSettings TranslationMemoryWindowSettings
        {
            get
            {
                // The stored group id ends in "Preferences" while the type ends in "Settings"; the
                // id string, not the type name, decides which saved data is loaded.
                return _lazyTranslationMemoryWindowSettings ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<TranslationMemoryWindowSettings>("TranslationMemoryWindowPreferences");
            }
        }

        public ITranslatableDocumentEditorSettings TranslatableDocumentEditorSettings
        {
            get
            {
                // Unlike the other groups, no group id is passed, so this uses the parameterless
                // overload of GetSettingsGroup.
                return _lazyDocumentEditorSettings ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<TranslatableDocumentEditorSettings>();
            }
        }

        public ISubsegmentMatchesWindowSettings SubsegmentMatchesWindowSettings
        {
            get
            {
                return _lazySubsegmentMatchesWindowSettings ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<SubsegmentMatchesWindowSettings>("SubsegmentMatchesWindowSettings");
            }
        }

        public IDisplaySettings EditorDisplaySettings
        {
            get
            {
                // Built through UserSettingsHelper rather than GetSettingsGroup directly, but
                // cached the same way after the first read.
                return _lazyDisplayUserSettings ??= UserSettingsHelper.GetDisplaySettings(_userSettingsService.UserSettings);
            }
        }

        public ILanguageFontSettings LanguageFontSettings
        {
            get
            {
                // nameof yields "LanguageFontSettings", so renaming the class would also change
                // the stored group id.
                return _lazyLanguageFontSettings ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<LanguageFontSettings>(nameof(LanguageFontSettings));
            }
        }

        public IAutomationSettings AutomationUserSettings
        {
            get
            {
                return _lazyAutomationUserSettings ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<AutomationSettings>("AutomationSettings");
            }
        }

        public IHitListSettings HitListSettings
        {
            get
            {
                return _lazyNewHitListSettings ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<HitListSettings>("HitListSettings");
            }
        }

        public ITrackChangesSettings TrackChangesUserSettings
        {
            get
            {
                return _lazyTrackChangesSettings ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<TrackChangesSettings>("TrackChangesSettings");
            }
        }

        public IAutopropagateSettings AutopropagateUserSettings
        {
            get
            {
                return _lazyAutopropagateUserSettings ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<AutopropagateSettings>("AutopropagateSettings");
            }
        }

        public IImeIntellisenseBehaviorConfiguration ImeIntellisenseBehaviorConfiguration
        {
            get
            {
                return _lazyImeIntellisenseBehaviorConfiguration ??= _userSettingsService
                    .UserSettings
                    .GetSettingsGroup<ImeIntellisenseBehaviorConfiguration>("ImeIntellisenseBehaviorConfiguration");
            }
        }

        public bool AutoScrollSource
        {
            // Defaults to true when the key has never been written.
            get { return _settings.GetSetting(AutoScrollSource_Preference, true).Value; }
            set { _settings.GetSetting<bool>(AutoScrollSource_Preference).Value = value; }
        }

        public bool EnableTagProtection
        {
            // No default is passed here, unlike AutoScrollSource, so an unset value comes from
            // whatever default the group supplies for this key.
            get { return _settings.GetSetting<bool>(EnableTagProtection_Preference).Value; }
            set { _settings.GetSetting<bool>(EnableTagProtection_Preference).Value = value; }
        }
    }
}
