/*
 * Registers a settings category for auto-suggest dictionaries together with the metadata that
 * describes it. The metadata class supplies a fixed Id, display texts from resources and an icon,
 * and points through SettingsPageCategoryType to the category class. When that category is
 * initialized, it adds a single settings page built from its project configuration and language
 * direction.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    internal class AutoSuggestDictionariesSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
    {
        public string Id => "AutoSuggestionDictionariesSettings_Category";
        /// <summary>
        /// This type link is how the metadata leads to the category class declared below.
        /// </summary>
        public Type SettingsPageCategoryType => typeof(AutoSuggestDictionariesSettingsPageCategory);

        public string Name { get; set; } = StringResources.AutoSuggestDictionariesSettings_Category;
        public string Description { get; set; } = StringResources.AutoSuggestDictionariesSettings_Category_Description;
        public Icon Icon { get; set; } = ImageResources.Book_Blue;
        public string ParentSettingsPageCategoryId => string.Empty;
        public string HelpTopic => string.Empty;
        public string InsertBefore => string.Empty;
        public string InsertAfter => string.Empty;
        public bool IsRoot => false;
    }

    public class AutoSuggestDictionariesSettingsPageCategory : AbstractProjectConfigurationSettingsCategory
    {
        public AutoSuggestDictionariesSettingsPageCategory() : base() { }

        /// <summary>
        /// Adds exactly one page, so the category holds a single settings page.
        /// </summary>
        protected override void OnInit(ISettingsPageCategorySite site)
        {
            // The generic argument names the page type to create, and the constructor receives its
            // Id, name, description and key strings, plus this category's ProjectConfiguration and
            // LanguageDirection.
            base.AddSettingsPage(new ProjectConfigurationSettingsPageReference<AutoSuggestDictionariesSettingsPage>(
                "AutoSuggestionDictionariesSettings_General",
                StringResources.AutoSuggestDictionariesSettings_General,
                StringResources.AutoSuggestDictionariesSettings_General_Description,
                "AutoSuggest_Dictionaries",
                ProjectConfiguration,
                LanguageDirection));
        }
    }
}
