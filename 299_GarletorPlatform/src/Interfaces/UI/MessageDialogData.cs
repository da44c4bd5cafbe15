namespace Garletor.Platform.Interfaces.UI
{
    /// <summary>
    /// What the message dialog shows, and, once it closes, what the user chose.
    /// </summary>
    public class MessageDialogData
    {
        public string DialogTitle { get; set; }

        public string Question { get; set; }

        public Buttons Buttons { get; set; }

        public MessageBoxIcon Image { get; set; }

        public bool ShouldShowDontAskAgainCheck { get; set; }

        public Buttons ClickedButton { get; set; }

        public bool DontAskAgain { get; set; }
    }
}
