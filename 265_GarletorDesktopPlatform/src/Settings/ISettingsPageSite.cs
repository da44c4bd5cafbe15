using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// What a settings page knows of where it is shown.
    /// </summary>
    public interface ISettingsPageSite
    {
        IServiceContext ServiceContext { get; }

        IAbstractSettingsHost Host { get; }

        object DataSource { get; }

        ISettingsPageCategoryReference Category { get; }

        ISettingsPageReference Reference { get; }
    }
}
