namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Decides which settings pages and categories a settings dialog shows.
    /// </summary>
    public interface ISettingsUIFilter
    {
        bool ShouldDisplay(ISettingsPageCategoryReference settingsPageCategoryReference);

        bool ShouldDisplay(ISettingsPageReference settingsPageReference);
    }
}
