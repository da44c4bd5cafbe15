using System;

namespace Garletor.Core.Settings
{
    /// <summary>
    /// A page of a settings dialog: its control, and what it does when it is shown, checked, saved or cancelled.
    /// </summary>
    public interface ISettingsPage : IDisposable
    {
        /// <summary>
        /// What the page edits (usually a settings bundle), set by the host.
        /// </summary>
        object DataSource { get; set; }

        /// <summary>
        /// True when the page can be reset to defaults.
        /// </summary>
        bool HasDefaultSettings { get; }

        /// <summary>
        /// The control the host shows for the page.
        /// </summary>
        object GetControl();

        void OnActivate();

        void OnDeactivate();

        /// <summary>
        /// True when what the user entered can be saved.
        /// </summary>
        bool ValidateInput();

        void Save();

        void AfterSave();

        void Cancel();

        void AfterCancel();

        void ResetToDefaults();

        /// <summary>
        /// Shows the settings again, after they changed outside the page.
        /// </summary>
        void Refresh();
    }
}
