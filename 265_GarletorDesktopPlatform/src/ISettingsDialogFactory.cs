using System;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Creates settings dialogs and embeddable settings controls over a data source.
    /// </summary>
    public interface ISettingsDialogFactory
    {
        /// <summary>
        /// The options dialog over the user settings.
        /// </summary>
        ISettingsDialog CreateUserSettingsDialog();

        /// <summary>
        /// A settings dialog over the data source, without categories until the caller adds them; the handlers see
        /// each category and page as it is initialized.
        /// </summary>
        ISettingsDialog CreateSettingsDialog(object dataSource, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage,
            EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory);

        ISettingsControl CreateSettingsControl(object dataSource, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage,
            EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory);

        ISettingsControl CreateSettingsControl(object dataSource, ISettingsPageCategoryReference rootCategory, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage,
            EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory);

        ISettingsControl CreateSettingsControl(object dataSource, string rootCategoryId, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage,
            EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory);
    }
}
