/*
 * Keeps an editable list of rules that each pair a style name with an Inline or Structure tag
 * property, starting from four default rules. Add, update and remove change the observable list in
 * place and then raise change notifications for the list setting and for "InlineStyles" or
 * "StructureStyles", whichever matches the rule's tag property. The list is loaded from and saved
 * to the settings group named by the file type configuration id. When no stored setting exists,
 * the defaults are used instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Settings
{
    public class UserSettingsNonTranslatableStyles : FileTypeSettingsBase
    {
        private const string SettingNonTranslatableStyleMappingRules = "NonTranslatableStyleMappingRules";

        private ObservableList<NonTranslatableStyleMappingRule> _nonTranslatableStyleMappingRules;
        public ObservableList<NonTranslatableStyleMappingRule> NonTranslatableStyleMappingRules
        {
            get
            {
                return _nonTranslatableStyleMappingRules;
            }
            // Replacing the whole list notifies both "InlineStyles" and "StructureStyles", because
            // the new list may differ in either kind.
            private set
            {
                _nonTranslatableStyleMappingRules = value;
                OnPropertyChanged(SettingNonTranslatableStyleMappingRules);
                OnPropertyChanged("InlineStyles");
                OnPropertyChanged("StructureStyles");
            }
        }

        /// <summary>
        /// Builds a new list on each call, so changes to the live list never alter what later
        /// resets and fallbacks receive.
        /// </summary>
        private List<NonTranslatableStyleMappingRule> GetDefaultNonTranslatableStyleMappingRules()
        {
            return new List<NonTranslatableStyleMappingRule>
                       {
                           new NonTranslatableStyleMappingRule("tw4winInternal", TagProperty.Inline),
                           new NonTranslatableStyleMappingRule("tw4winExternal", TagProperty.Structure),
                           new NonTranslatableStyleMappingRule("tw4winJump", TagProperty.Inline),
                           new NonTranslatableStyleMappingRule("tw4winMark", TagProperty.Inline)                           
                       };
        }

        public UserSettingsNonTranslatableStyles()
        {
            ResetToDefaults();
        }

        public void AddStyleMappingRule(string styleName, TagProperty styleType)
        {
            NonTranslatableStyleMappingRules.Add(new NonTranslatableStyleMappingRule(styleName, styleType));
            OnStyleMappingRulesChanged(styleType);   
        }

        /// <summary>
        /// The index must already exist in the list. Removing and then inserting at the same index
        /// keeps the rule's position. The notification is raised for the new rule's tag property
        /// only.
        /// </summary>
        public void UpdateStyleMappingRule(int index, string styleName, TagProperty styleType)
        {                        
            NonTranslatableStyleMappingRules.RemoveAt(index);
            NonTranslatableStyleMappingRules.Insert(index, new NonTranslatableStyleMappingRule(styleName, styleType));
            OnStyleMappingRulesChanged(styleType);
        }

        /// <summary>
        /// Null, or any object that is not a NonTranslatableStyleMappingRule, returns without
        /// changing the list or raising notifications.
        /// </summary>
        public void RemoveStyleMappingRule(object rule)
        {
            var styleRule = rule as NonTranslatableStyleMappingRule;
            if (styleRule == null)
            {
                return;
            }
            NonTranslatableStyleMappingRules.Remove(styleRule);
            OnStyleMappingRulesChanged(styleRule.TagProperty);
        }
                
        private void OnStyleMappingRulesChanged(TagProperty styleType)
        {
            OnPropertyChanged(SettingNonTranslatableStyleMappingRules);
            // Any tag property other than Inline is reported as "StructureStyles".
            OnPropertyChanged(styleType == TagProperty.Inline ? "InlineStyles" : "StructureStyles");            
        }

        public virtual NonTranslatableStyleMappingRule FindStyle(string styleName, TagProperty styleType)
        {
            // Filters by tag property first, then matches the name ignoring case. For example,
            // ("TW4WINMARK", Inline) returns the default tw4winMark rule, while ("TW4WINMARK",
            // Structure) returns null.
            return NonTranslatableStyleMappingRules.Where(style => style.TagProperty == styleType).FirstOrDefault(style => style.StyleName.Equals(styleName, StringComparison.InvariantCultureIgnoreCase));
        }

        public override void ResetToDefaults()
        {
            // The field is null on the first call from the constructor. On later calls the old
            // list instance is emptied before being replaced, so any holder of that instance sees
            // it empty.
            if (NonTranslatableStyleMappingRules != null)
            {
                NonTranslatableStyleMappingRules.Clear();
            }
            NonTranslatableStyleMappingRules = new ObservableList<NonTranslatableStyleMappingRule>(GetDefaultNonTranslatableStyleMappingRules());
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // When the key is absent, the stored list is replaced with defaults rather than left
            // as it was.
            if (group.ContainsSetting(SettingNonTranslatableStyleMappingRules))
            {
                var styleMappingRules = new ObservableList<NonTranslatableStyleMappingRule>();
                styleMappingRules.PopulateFromSettingsGroup(group, SettingNonTranslatableStyleMappingRules);
                NonTranslatableStyleMappingRules = styleMappingRules;
            }
            else
            {
                NonTranslatableStyleMappingRules = new ObservableList<NonTranslatableStyleMappingRule>(GetDefaultNonTranslatableStyleMappingRules());
            }
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Writes under the same key that PopulateFromSettingsBundle reads back.
            NonTranslatableStyleMappingRules.SaveToSettingsGroup(group, SettingNonTranslatableStyleMappingRules);
        }
    }
}
