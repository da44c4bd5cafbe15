using System.Windows;

namespace Garletor.Platform.Interfaces.UI
{
    /// <summary>
    /// The model of the message dialog; it closes the window when a button is clicked.
    /// </summary>
    public interface IMessageDialogViewModel
    {
        void SetWindow(Window window);
    }
}
