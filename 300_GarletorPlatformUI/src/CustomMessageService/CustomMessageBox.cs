/*
 * Wraps a CustomMessageBoxWindow behind write-only properties and shows it modally. Caption, Image
 * and Buttons forward straight to the window, so they only affect the shown box when set before
 * Show. Show returns the result recorded by the button the user clicked.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace Garletor.Platform.UI.CustomMessageService
{
    public class CustomMessageBox
    {
        private readonly CustomMessageBoxWindow _messageWindow;

        public CustomMessageBox(string message)
        {
            _messageWindow = new CustomMessageBoxWindow(message);
        }

        #region Settable Properties

        public string Caption
        {
            set
            {
                _messageWindow.Title = value;
            }
        }

        public Icon Image
        {
            set
            {
                _messageWindow.DisplayImage(value);
            }
        }

        public MessageBoxButton Buttons
        {
            set
            {
                _messageWindow.DisplayButtons(value);
            }
        }

        #endregion

        public MessageBoxResult Show(System.Windows.Forms.IWin32Window owner)
        {
            AssignWindowToParent(owner, _messageWindow);

            _messageWindow.ShowDialog();

            // If the window is closed without clicking a button, Result keeps its default,
            // MessageBoxResult.None.
            return _messageWindow.Result;
        }

        /// <summary>
        /// Giving the WPF window a Windows Forms owner handle keeps the box above that form; a null
        /// owner leaves it unowned.
        /// </summary>
        private static void AssignWindowToParent(System.Windows.Forms.IWin32Window owner, CustomMessageBoxWindow msg)
        {
            if (owner != null)
            {
                var interopHelper = new WindowInteropHelper(msg);
                interopHelper.Owner = owner.Handle;
            }
        }
    }
}
