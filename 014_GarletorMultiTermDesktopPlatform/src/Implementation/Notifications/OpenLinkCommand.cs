/*
 * A notification command holding one URL: it reports itself runnable only when the URL is neither
 * null nor empty, and running it passes the URL to Process.Start. The text, tooltip and icon are
 * plain settable values for the view to show.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications
{
    /// <summary>
    /// Opens a web page in the user's browser.
    /// </summary>
    internal class OpenLinkCommand : INotificationCommand
    {
        private readonly string _url;

        public OpenLinkCommand(string url)
        {
            _url = url;
        }

        public string CommandText { get; set; }

        public string CommandToolTip { get; set; }

        public Icon CommandIcon { get; set; }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return !string.IsNullOrEmpty(_url);
        }

        public void Execute(object parameter)
        {
            Process.Start(_url);
        }
    }
}
