using System;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// What settings pages and categories see of the dialog that hosts them.
    /// </summary>
    public interface IAbstractSettingsHost : ISettingsPageCategoryContainer
    {
        IWin32Window NativeDialog { get; }

        IServiceContext ServiceContext { get; }

        /// <summary>
        /// The data the pages edit, unless a category gives its own.
        /// </summary>
        object DataSource { get; }

        ISettingsUIFilter Filter { get; }

        ISettingsPageCategory GetInitializedCategory(ISettingsPageCategoryReference r);

        ISettingsPage GetInitializedPage(ISettingsPageReference r);

        event EventHandler Saved;

        event EventHandler Canceled;
    }
}
