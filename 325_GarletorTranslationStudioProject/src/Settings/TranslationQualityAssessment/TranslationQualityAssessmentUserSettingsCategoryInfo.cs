/*
 * Registers the user-level translation quality assessment category as a root entry placed after
 * the verification category, creating the template-based user category type.
 */
using System;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment
{
    internal class TranslationQualityAssessmentUserSettingsCategoryInfo : ISettingsPageCategoryMetadata
    {
        #region ISettingsPageCategoryMetadata Members

        /// <summary>
        /// Same Id as the project-level category metadata; this one lacks Mode and is root, while
        /// that one has Mode and is not root.
        /// </summary>
        public string Id => "TranslationQualityAssessmentSettingsCategory";

        public string ParentSettingsPageCategoryId => string.Empty;

        public string Name { get; set; } = StringResources.TranslationQualityAssessmentSettingsCategory_Name;

        public string Description { get; set; } = StringResources.TranslationQualityAssessmentSettingsCategory_Description;

        public string HelpTopic => string.Empty;

        public System.Drawing.Icon Icon { get; set; } = ImageResources.TranslationQualityAssessment_Icon;

        /// <summary>
        /// Null here, where the project-level metadata returns an empty string.
        /// </summary>
        public string InsertBefore => null;

        public string InsertAfter => "VerificationSettingsCategory";

        public Type SettingsPageCategoryType => typeof (TranslationQualityAssessmentUserSettingsCategory);

        public bool IsRoot => true;

        #endregion
    }
}
