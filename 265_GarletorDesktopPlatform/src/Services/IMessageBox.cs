namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// The <see cref="IMessageBox"/> interface provides a means of displaying a message box to users
    /// </summary>    
    public interface IMessageBox
    {
        /// <summary>
        /// Displays a warning message box with the specified text and caption.
        /// </summary>
        void ShowWarning(string text, string caption);
    }
}
