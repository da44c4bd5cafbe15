/*
 * Opens the user settings dialog modally over the window given to the constructor, already
 * positioned on the update settings page. CanExecute always returns true, so raising
 * CanExecuteChanged never changes whether the command can run.
 */
using System;
using System.Drawing;
using System.Windows.Input;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
    /// <summary>
    /// Represents a Command which when executed will trigger the Application to show the settings for Auto Updates.
    /// </summary>
    class ShowUpdateOptionsCommand : INotificationCommand, ICommand
    {
        private readonly IStudioWindow _window;
        /// <summary>
        /// Path from category to page; ActivateSettingsPage receives it before ShowDialog so the
        /// dialog opens on that page.
        /// </summary>
        readonly string[] _path = new String[] { "General.UpdateSettingsPageCategory", "General.UpdateSettingsPage" };

        public ShowUpdateOptionsCommand(IStudioWindow window)
        {
            _window = window;
        }

        public string CommandText { get; set; }
        public string CommandToolTip { get; set; }
        public Icon CommandIcon { get; set; }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // The using block disposes the dialog once the modal ShowDialog call returns.
            using (ISettingsDialog settingsDialog = _window.CreateUserSettingsDialog())
            {
                settingsDialog.ActivateSettingsPage(_path);
                settingsDialog.ShowDialog(_window.NativeWindow);
            }
        }

        public event EventHandler CanExecuteChanged;
        
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged.Raise(this);
        }
    }
}
