/*
 * Registers the verification category at user level as a root entry placed after the filter
 * administrator category, creating the template-based category type. It shares its Id with the
 * project-level verification metadata.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
    internal class DefaultStudioVerificationSettingsCategoryInfo : ISettingsPageCategoryMetadata
    {
        #region ISettingsPageCategoryMetadata Members

        public string Id => "VerificationSettingsCategory";

        public string ParentSettingsPageCategoryId => string.Empty;

        public string Name { get; set; } = StringResources.VerificationSettingsCategory_Name;

        public string Description { get; set; } = StringResources.VerificationSettingsCategory_Description;

        public string HelpTopic => string.Empty;

        public Icon Icon { get; set; } = ImageResources.Verification_Icon;

        public string InsertBefore => null;

        public string InsertAfter => "FilterAdministratorSettingsCategory";

        public Type SettingsPageCategoryType => typeof(DefaultStudioVerificationSettingsCategory);

        /// <summary>
        /// Root here, whereas the project-level metadata with the same Id is not root and also
        /// declares configuration modes.
        /// </summary>
        public bool IsRoot => true;

        #endregion
    }
}
