/*
 * Implements IMessageBox with OK-only WPF message boxes. A null title falls back to the licensing
 * dialog title, and each box is owned by the given window when there is one.
 */
using System;
using System.Windows;

namespace Garletor.Common.Licensing.Provider.Core.UI
{
    /// <summary>
    /// Shows licensing messages as WPF message boxes over the owner window.
    /// </summary>
    public class WpfMessageBox : IMessageBox
    {
        private readonly Window _owner;

        public WpfMessageBox(Window owner)
        {
            _owner = owner;
        }

        public void ShowInformation(string message, string title)
        {
            Show(message, title ?? StringResources.LicensingDialog_Title, MessageBoxImage.Information);
        }

        public void ShowError(string message, string title)
        {
            Show(message, title ?? StringResources.LicensingDialog_Title, MessageBoxImage.Error);
        }

        /// <summary>
        /// The message followed by the exception's own message.
        /// </summary>
        public void ShowException(string message, Exception exception)
        {
            // The exception's message goes on a new line under the given message. A null exception
            // leaves just the message and a trailing line break.
            Show(message + Environment.NewLine + exception?.Message, StringResources.LicensingDialog_Title, MessageBoxImage.Error);
        }

        private void Show(string message, string title, MessageBoxImage image)
        {
            // With a null owner the box is shown unowned, tied to no window.
            if (_owner != null)
            {
                MessageBox.Show(_owner, message, title, MessageBoxButton.OK, image);
            }
            else
            {
                MessageBox.Show(message, title, MessageBoxButton.OK, image);
            }
        }
    }
}
