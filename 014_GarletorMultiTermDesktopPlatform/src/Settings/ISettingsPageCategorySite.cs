using Garletor.MultiTerm.Desktop.Platform.Implementation.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Where a settings page category sits: its host dialog, its reference and the data its pages edit.
    /// </summary>
    public interface ISettingsPageCategorySite
    {
        IServiceContext ServiceContext { get; }

        IAbstractSettingsHost Host { get; }

        /// <summary>
        /// The data the category's pages edit: its own, else the parent category's, else the host's.
        /// </summary>
        object DataSource { get; set; }

        ISettingsPageCategoryReference Reference { get; }
    }
}
