/*
 * Describes the translation quality assessment category to the settings framework for
 * project-level settings. It gives the identifier, localized name, description and icon, a place
 * directly after the verification category, the concrete category type to create, and the
 * configuration modes the category appears in.
 */
using System;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment
{
    internal class TranslationQualityAssessmentSettingsCategoryInfo : IProjectSettingsPageCategoryMetadata
    {
        #region ISettingsPageCategoryMetadata Members

        public string Id => "TranslationQualityAssessmentSettingsCategory";

        public string ParentSettingsPageCategoryId => string.Empty;

        public string Name { get; set; } = StringResources.TranslationQualityAssessmentSettingsCategory_Name;

        public string Description { get; set; } = StringResources.TranslationQualityAssessmentSettingsCategory_Description;

        public string HelpTopic => string.Empty;

        public System.Drawing.Icon Icon { get; set; } = ImageResources.TranslationQualityAssessment_Icon;

        public string InsertBefore => string.Empty;

        public string InsertAfter => "VerificationSettingsCategory";

        public Type SettingsPageCategoryType => typeof(TranslationQualityAssessmentSettingsCategory);

        #endregion

        #region IProjectSettingsPageCategoryMetadata Members

        /// <summary>
        /// Flag combination: the category is offered in both the default and the package
        /// configuration modes.
        /// </summary>
        public ProjectConfigurationMode Mode => ProjectConfigurationMode.Default | ProjectConfigurationMode.Package;

        /// <summary>
        /// Not a root category, unlike the user-level counterpart that shares this Id.
        /// </summary>
        public bool IsRoot => false;

        #endregion
    }
}
