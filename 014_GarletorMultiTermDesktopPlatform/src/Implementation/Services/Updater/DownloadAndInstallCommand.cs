/*
 * Wraps an update request as a notification command. Executing it asks the update service to check
 * for an update. It chooses a full download-and-install when the stored text contains the download
 * action text, and a plain install otherwise. After the first execution a private running flag is
 * set, which disables the command through CanExecute and swaps the displayed text to the
 * downloading caption. Both changes are announced through PropertyChanged and CanExecuteChanged so
 * bound controls re-query them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Input;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
    /// <summary>
    /// Represents a Command which when executed will trigger the Update Service to Download And Update the application.
    /// </summary>
    class DownloadAndInstallCommand : INotificationCommand, ICommand, INotifyPropertyChanged
    {
        private readonly IUpdateService _updateService;
        private string _commandText;
        /// <summary>
        /// Set by Execute and never cleared in this class, so once true CanExecute stays false for
        /// the life of the instance.
        /// </summary>
        private bool _isClientRunning;

        public DownloadAndInstallCommand()
        {
            _updateService = GlobalServices.UpdateService;
        }

        public string CommandText
        {
            get
            {
                // The downloading caption only replaces text that contains the download action
                // text; any other text is shown unchanged even while running.
                if (_commandText.Contains(StringResources.DownloadUpdateNotificationAction_ActionText))
                {
                    if (!_isClientRunning)
                    {
                        return _commandText;
                    }
                    // If update is running/started, we change command text to say: "Downloading".
                    return StringResources.DownloadAndInstallCommand_DownloadingCaption;
                }

                return _commandText;
            }
            set { _commandText = value; }
        }
        
        public string CommandToolTip { get; set; }
        public Icon CommandIcon { get; set; }

        public bool CanExecute(object parameter)
        {
            return !_isClientRunning;
        }

        public void Execute(object parameter)
        {
            // CommandText is read before the running flag is set, so this test sees the stored
            // text rather than the downloading caption.
            var updateOperation = CommandText.Contains(StringResources.DownloadUpdateNotificationAction_ActionText) ? UpdateClientParameters.DownloadAndInstall : UpdateClientParameters.Install;

            _updateService.CheckForUpdate(updateOperation);
            _isClientRunning = true;
            // Notifying CommandText makes bindings re-read the getter, which now returns the
            // downloading caption when the stored text qualifies.
            OnPropertyChanged("CommandText");
            RaiseCanExecuteChanged();
        }

        public event EventHandler CanExecuteChanged;
        
        /// <summary>
        /// Triggers the CanExecuteChanged event if its registered. 
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged.Raise(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
