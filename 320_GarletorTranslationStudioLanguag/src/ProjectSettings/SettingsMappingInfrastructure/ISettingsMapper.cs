namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure
{
    /// <summary>
    /// Represents the contract for mapping settings
    /// </summary>
    internal interface ISettingsMapper
    {
        /// <summary>
        /// Maps the settings
        /// </summary>
        void MapSettings();
    }
}
