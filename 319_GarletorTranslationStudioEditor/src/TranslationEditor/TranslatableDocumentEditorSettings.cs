/*
 * Stores the settings in a settings group keyed by string ids. Each property fetches its typed
 * setting by an id constant, ids with no stored value fall back to GetDefaultValue, and the
 * group's single change notification is split into one event per display setting. The same
 * constants are used by the properties, the defaults switch and the event switch, so they stay
 * matched.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The translatable document editor's user settings: how tags and formatting are shown, whether whitespace
    /// and file tags show, the layout for alternative translations, and what opening a file asks for. Each display
    /// setting raises its own event when it changes.
    /// </summary>
    public class TranslatableDocumentEditorSettings : SettingsGroup, ITranslatableDocumentEditorSettings
    {
        /// <summary>
        /// These strings are the keys the values are stored and looked up under in the group.
        /// </summary>
        private const string TagDisplayModeSetting = "TagDisplayMode";
        private const string FormattingDisplayStyleSetting = "FormattingDisplayStyle";
        private const string ShowWhitespaceCharactersSetting = "ShowWhitespaceCharacters";
        private const string HideFileTagsSetting = "HideFileTags";
        private const string DisplayAlternativeTranslationLayoutSetting = "DisplayAlternativeTranslationLayout";
        private const string CopySourceToTargetOnOpenSetting = "CopySourceToTargetOnOpen";
        private const string DefaultSourceLanguageSetting = "DefaultSourceLanguage";
        private const string DefaultTargetLanguageSetting = "DefaultTargetLanguage";
        private const string PromptForLanguagesSetting = "PromptForLanguages";
        private const string PromptForLanguageDirectionSettingsSetting = "PromptForLanguageDirectionSettings";

        public TranslatableDocumentEditorSettings()
        {
            // Subscribing here, before any property is read, sends every change the base group
            // reports through OnSettingsChanged. The handler is never unsubscribed.
            SettingsChanged += OnSettingsChanged;
        }

        /// <summary>
        /// Only these five settings have events. Changes to the copy-on-open, language and prompt
        /// settings raise none of them.
        /// </summary>
        public event EventHandler TagDisplayModeChanged;
        public event EventHandler FormattingDisplayStyleChanged;
        public event EventHandler ShowWhitespaceCharactersChanged;
        public event EventHandler HideFileTagsChanged;
        public event EventHandler DisplayAlternativeTranslationLayoutChanged;

        /// <summary>
        /// Each read calls GetSetting again with the id. If nothing is stored under that id, the
        /// value comes from GetDefaultValue below.
        /// </summary>
        public Setting<TagDisplayMode> TagDisplayMode => GetSetting<TagDisplayMode>(TagDisplayModeSetting);

        public Setting<FormattingDisplayStyle> FormattingDisplayStyle => GetSetting<FormattingDisplayStyle>(FormattingDisplayStyleSetting);

        public Setting<bool> ShowWhitespaceCharacters => GetSetting<bool>(ShowWhitespaceCharactersSetting);

        public Setting<bool> HideFileTags => GetSetting<bool>(HideFileTagsSetting);

        public Setting<bool> DisplayAlternativeTranslationLayout => GetSetting<bool>(DisplayAlternativeTranslationLayoutSetting);

        public Setting<bool> CopySourceToTargetOnOpen => GetSetting<bool>(CopySourceToTargetOnOpenSetting);

        public Setting<Language> DefaultSourceLanguage => GetSetting<Language>(DefaultSourceLanguageSetting);

        public Setting<Language> DefaultTargetLanguage => GetSetting<Language>(DefaultTargetLanguageSetting);

        public Setting<bool> PromptForLanguages => GetSetting<bool>(PromptForLanguagesSetting);

        public Setting<bool> PromptForLanguageDirectionSettings => GetSetting<bool>(PromptForLanguageDirectionSettingsSetting);

        protected override object GetDefaultValue(string settingId)
        {
            // Any id not matched here falls through to the base class default.
            switch (settingId)
            {
                case TagDisplayModeSetting:
                    return Garletor.DesktopEditor.EditorApi.TagDisplayMode.TagContent;
                case FormattingDisplayStyleSetting:
                    return Api.Editor.FormattingDisplayStyle.ShowAllTagsandFormatting;
                case ShowWhitespaceCharactersSetting:
                // These five boolean settings share the false default. PromptForLanguages is the
                // only boolean that starts as true.
                case HideFileTagsSetting:
                case DisplayAlternativeTranslationLayoutSetting:
                case CopySourceToTargetOnOpenSetting:
                case PromptForLanguageDirectionSettingsSetting:
                    return false;
                case PromptForLanguagesSetting:
                    return true;
                case DefaultSourceLanguageSetting:
                    return new Language("en-US");
                case DefaultTargetLanguageSetting:
                    // The source default names the en-US culture, while the target default is a
                    // Language built with no argument.
                    return new Language();
            }
            return base.GetDefaultValue(settingId);
        }

        private void OnSettingsChanged(object sender, SettingsChangedEventArgs e)
        {
            // One notification can carry several ids. Each id that has an event fires it once, in
            // the order the ids arrive, and ids without an event are passed over. The
            // null-conditional Invoke skips events with no subscribers.
            foreach (var id in e.SettingIds)
            {
                switch (id)
                {
                    case TagDisplayModeSetting:
                        TagDisplayModeChanged?.Invoke(this, EventArgs.Empty);
                        break;
                    case FormattingDisplayStyleSetting:
                        FormattingDisplayStyleChanged?.Invoke(this, EventArgs.Empty);
                        break;
                    case ShowWhitespaceCharactersSetting:
                        ShowWhitespaceCharactersChanged?.Invoke(this, EventArgs.Empty);
                        break;
                    case HideFileTagsSetting:
                        HideFileTagsChanged?.Invoke(this, EventArgs.Empty);
                        break;
                    case DisplayAlternativeTranslationLayoutSetting:
                        DisplayAlternativeTranslationLayoutChanged?.Invoke(this, EventArgs.Empty);
                        break;
                }
            }
        }
    }
}
