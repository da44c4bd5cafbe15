using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// The modal options dialog that hosts the settings page categories.
    /// </summary>
    public interface ISettingsDialog : IAbstractSettingsHost, IDisposable
    {
        string Title { get; set; }

        ISettingsPageCategoryReference ActiveSettingsPageCategory { get; set; }

        ISettingsPageReference ActiveSettingsPage { get; set; }

        ISettingsPageReference ActivateSettingsPage(params string[] path);

        bool HasDefaultSettings { get; }

        /// <summary>
        /// Shows the dialog modally; true when the user confirmed it.
        /// </summary>
        bool ShowDialog(IWin32Window owner);
    }
}
