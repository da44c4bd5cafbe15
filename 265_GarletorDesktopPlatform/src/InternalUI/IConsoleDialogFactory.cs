namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// Factory for generating an IConsoleDialog instance
    /// </summary>
    public interface IConsoleDialogFactory
    {
        /// <summary>
        /// Returns a configured console dialog
        /// </summary>
        IConsoleDialog CreateConsoleDialog(string content);
    }
}
