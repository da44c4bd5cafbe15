using System.Collections.Generic;

namespace Garletor.Platform.Interfaces.Settings
{
    /// <summary>
    /// Finds the registered settings page categories.
    /// </summary>
    public interface ISettingsPageCategoryRegistry
    {
        IEnumerable<IProjectSettingsPageCategoryMetadata> GetAllProjectSettingsPagesMetadata();

        /// <summary>
        /// The root categories that are not project categories.
        /// </summary>
        IEnumerable<ISettingsPageCategoryMetadata> GetAllUserSettingsPagesMetadata();

        IProjectSettingsPageCategoryMetadata GetProjectSettingsPagesMetadataById(string settingsPageCategoryId);

        ISettingsPageCategoryMetadata GetSettingsPageMetadataById(string settingsPageCategoryId);
    }
}
