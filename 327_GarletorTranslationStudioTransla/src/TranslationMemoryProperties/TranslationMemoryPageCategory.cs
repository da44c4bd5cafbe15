/*
 * Describes and builds the settings category for setting up a translation memory. The metadata
 * class supplies the category's name, description, icon and a fixed id, and names
 * TranslationMemorySetupPageCategory as the type to create. When that category is initialised, it
 * reads the setup context from the site's data source, labels the category with the translation
 * memory's name and adds its pages. General, fields and settings, language resources and tuning
 * pages are added for every translation memory. Language directions is added only for server-based
 * ones, fragment alignment only for file-based ones, and access rights only for file-based ones
 * the user can administer.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.Settings;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
    public class TranslationMemorySetupPageCategoryInfo : ISettingsPageCategoryMetadata
    {
        public string Name { get; set; } = StringResources.TranslationMemorySetup_Category;

        public string Description { get; set; } =
            StringResources.TranslationMemorySetup_Category_Description;


        public Icon Icon { get; set; } = ImageResources.TranslationMemorySetup_Category_Icon;

        public string Id => "TranslationMemorySetup_Category";

        /// <summary>
        /// Ties this metadata to the category class below, whose OnInit builds the page list.
        /// </summary>
        public Type SettingsPageCategoryType => typeof(TranslationMemorySetupPageCategory);

        public string ParentSettingsPageCategoryId => string.Empty;

        public string HelpTopic => string.Empty;

        public string InsertBefore => string.Empty;

        public string InsertAfter => string.Empty;

        public bool IsRoot => false;
    }

    public class TranslationMemorySetupPageCategory : AbstractSettingsPageCategory
    {
        public TranslationMemorySetupPageCategory()
        {
        }

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            // This is a direct cast, so a data source that does not implement
            // ITranslationMemorySetupContext throws InvalidCastException here.
            var settingsContext = (ITranslationMemorySetupContext) site.DataSource;

            site.Reference.Name = settingsContext.TranslationMemoryManagementObject.Name;
            // The as cast gives null for a server-based or any other non-file memory, and that
            // null leaves out the access rights and fragment alignment pages below.
            var fileBasedTm = settingsContext.TranslationMemoryManagementObject.TranslationMemory as FileBasedTranslationMemory;

            AddSettingsPage(new SettingsPageReference<GeneralSettingsPage>("TranslationMemorySetup_General",StringResources.TranslationMemorySetup_General,StringResources.TranslationMemorySetup_General_Description, "Translation_Memory_Setup"));
            if (settingsContext.TranslationMemoryManagementObject.TranslationMemory is ServerBasedTranslationMemory)
            {
                AddSettingsPage(new SettingsPageReference<LanguageDirectionsSettingsPage>("TranslationMemorySetup_LanguageDirections", StringResources.TranslationMemorySetup_LanguageDirections_SettingsPageName, StringResources.TranslationMemorySetup_LanguageDirections_SettingsPageDescription, "Translation_Memory_Setup_Dialog_Box_Language_Pairs"));
            }
            AddSettingsPage(new SettingsPageReference<FieldsPage>("TranslationMemorySetup_FieldsAndSettings",StringResources.TranslationMemorySetup_FieldsAndSettings,StringResources.TranslationMemorySetup_FieldsAndSettings_Description, "Translation_Memory_Setup_Dialog_Box_Fields_and_Settings"));
            AddSettingsPage(new SettingsPageReference<LanguageResourcesPage>("TranslationMemorySetup_LanguageResources", StringResources.TranslationMemorySetup_LanguageResources, StringResources.TranslationMemorySetup_LanguageResources_Description, "Translation_Memory_Setup_Dialog_Box_Language_Resources"));
            // The null check runs first, so UserHasAdminRights is only reached with a file-based
            // memory.
            if (fileBasedTm != null && UserHasAdminRights(fileBasedTm))
            {
            AddSettingsPage(new SettingsPageReference<AccessRightsSettingsPage>("TranslationMemorySetup_AccessRights", StringResources.TranslationMemorySetup_AccessRights, StringResources.TranslationMemorySetup_AccessRights_Description, "Translation_Memory_Settings_Dialog_Box_Access_Rights"));
            }
            AddSettingsPage(new SettingsPageReference<TuningSettingsPage>("TranslationMemorySetup_Tuning", StringResources.TranslationMemorySetup_Tuning, StringResources.TranslationMemorySetup_Tuning_Description, "Translation_Memory_Settings_Dialog_Box_Performance_and_Tuning"));
            
            if (fileBasedTm != null)
            {
                AddSettingsPage(new SettingsPageReference<FragmentAlignmentSettingsPage>("TranslationMemorySetup_FragmentAlignment", StringResources.TranslationMemorySetup_FragmentAlignment, StringResources.TranslationMemorySetup_FragmentAlignment_Description, "Translation_Memory_Settings_Dialog_Box_Fragment_Alignment"));
            }
        }

        /// <summary>
        /// Anyone can administer an unprotected file memory. A protected one counts as
        /// administrable only if it grants the Administrator access mode, so a protected file
        /// without that permission returns false and the access rights page is skipped.
        /// </summary>
        private Boolean UserHasAdminRights(FileBasedTranslationMemory fileBasedTm)
        {
            if (!fileBasedTm.IsProtected)
            {
                return true;
            }

            return fileBasedTm.HasAccessModePermission(TranslationMemoryFileAccessMode.Administrator);
        }
    }
}
