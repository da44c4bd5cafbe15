/*
 * Keeps a file type configuration's font mapping settings (an on/off flag and a list of rules) in
 * that configuration's group of a settings bundle, and turns the rules for one target language
 * into a lookup from source font to font to apply. The flag goes through the base class's
 * UpdateSettingInSettingsGroup, so its default of false is removed from the group rather than
 * written. The rule list is read and written by ObservableList. Callers need a fresh list from
 * Populate or ResetToDefaults before GetFontMappingRule is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Whether to map fonts for target languages, and the rules to map them by.
    /// </summary>
    public class FontMappingSettings : FileTypeSettingsBase
    {
        private const string SettingEnableFontMapping = "EnableFontMapping";
        private const string SettingFontMappingRules = "FontMappingRules";
        private const bool DefaultEnableFontMapping = false;

        private bool _enableFontMapping;

        public FontMappingSettings()
        {
            // Resetting here gives FontMappingRules an empty list, not null, which the Where in
            // GetFontMappingRule depends on.
            ResetToDefaults();
        }

        public bool EnableFontMapping
        {
            get => _enableFontMapping;
            set
            {
                _enableFontMapping = value;
                // The event is raised on every set, even when the value is unchanged, and it is
                // named by the setting key.
                OnPropertyChanged(SettingEnableFontMapping);
            }
        }

        public ObservableList<FontMappingRule> FontMappingRules { get; set; }

        /// <summary>
        /// The source fonts of the rules for the language (named by its culture name or its LCID), each with the font to apply;
        /// null when no rule is for the language.
        /// </summary>
        public Dictionary<string, string> GetFontMappingRule(string cultureName, string lcid)
        {
            // Example: rule A (culture "de-DE", fonts Arial, applies X) and rule B (no culture,
            // LCID "1031", fonts Arial and Times, applies Y) both match ("de-DE", "1031"). The map
            // is Arial to X and Times to Y, because the first rule to name a font wins.
            var rules = FontMappingRules.Where(rule => IsForLanguage(rule, cultureName, lcid)).ToList();
            if (rules.Count == 0)
            {
                return null;
            }
            var map = new Dictionary<string, string>();
            foreach (var rule in rules)
            {
                foreach (var font in rule.Font ?? new List<string>())
                {
                    if (!map.ContainsKey(font))
                    {
                        map.Add(font, rule.ApplyFont);
                    }
                }
            }
            return map;
        }

        private static bool IsForLanguage(FontMappingRule rule, string cultureName, string lcid)
        {
            // A rule with a culture name is matched by that name alone, ignoring case, and its
            // LCID is never checked. Only a rule without one is matched by exact LCID.
            return !string.IsNullOrEmpty(rule.LanguageCultureName)
                ? string.Equals(rule.LanguageCultureName, cultureName, StringComparison.OrdinalIgnoreCase)
                : string.Equals(rule.Lcid, lcid, StringComparison.Ordinal);
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            EnableFontMapping = GetSettingFromSettingsGroup(group, SettingEnableFontMapping, DefaultEnableFontMapping);
            // A new list is needed because PopulateFromSettingsGroup appends to it, so reuse would
            // add duplicate rules. If the group has no rules, the list stays empty.
            FontMappingRules = new ObservableList<FontMappingRule>();
            FontMappingRules.PopulateFromSettingsGroup(group, SettingFontMappingRules);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // With false, the default, the setting is removed from the group instead of written.
            UpdateSettingInSettingsGroup(group, SettingEnableFontMapping, EnableFontMapping, DefaultEnableFontMapping);
            FontMappingRules.SaveToSettingsGroup(group, SettingFontMappingRules);
        }

        public override void ResetToDefaults()
        {
            EnableFontMapping = DefaultEnableFontMapping;
            FontMappingRules = new ObservableList<FontMappingRule>();
        }
    }
}
