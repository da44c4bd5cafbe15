namespace Garletor.Platform.Interfaces.UI
{
    /// <summary>
    /// Shows a message with a choice of buttons and returns the user's answer.
    /// </summary>
    public interface IMessageDialogDisplayer
    {
        Buttons DisplayDialog(string title, string message, MessageBoxIcon icon, Buttons buttons);

        /// <summary>
        /// Like DisplayDialog, with a check box that lets the user stop the question being asked again.
        /// </summary>
        (Buttons clickedButton, bool dontAskAgain) DisplayRepeatedDialog(string title, string message, MessageBoxIcon icon, Buttons buttons);
    }
}
