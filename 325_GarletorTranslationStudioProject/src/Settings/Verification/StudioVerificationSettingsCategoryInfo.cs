/*
 * Registers the verification category for project-level settings, placed after the filter
 * administrator category and offered in the default and package configuration modes. It creates
 * the project-aware verification category type rather than the template-based one.
 */
using System;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
    internal class StudioVerificationSettingsCategoryInfo : IProjectSettingsPageCategoryMetadata
    {
        #region ISettingsPageCategoryMetadata Members

        public string Id => "VerificationSettingsCategory";

        public string ParentSettingsPageCategoryId => string.Empty;

        public string Name { get; set; } = StringResources.VerificationSettingsCategory_Name;

        public string Description { get; set; } = StringResources.VerificationSettingsCategory_Description;

        public string HelpTopic => string.Empty;

        public System.Drawing.Icon Icon { get; set; } = ImageResources.Verification_Icon;

        /// <summary>
        /// Empty string here, while the user-level metadata with the same Id returns null.
        /// </summary>
        public string InsertBefore => string.Empty;

        public string InsertAfter => "FilterAdministratorSettingsCategory";

        public Type SettingsPageCategoryType => typeof(StudioVerificationSettingsCategory);

        #endregion

        #region IProjectSettingsPageCategoryMetadata Members

        public ProjectConfigurationMode Mode => ProjectConfigurationMode.Default | ProjectConfigurationMode.Package;

        /// <summary>
        /// Not root; its user-level counterpart is.
        /// </summary>
        public bool IsRoot => false;

        #endregion
    }
}
