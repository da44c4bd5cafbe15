namespace Garletor.Desktop.Platform.Controls.Controls
{
    /// <summary>
    /// A user's feedback on the project manager view: the rating given and the words written.
    /// </summary>
    public class ManagerViewFeedback
    {
        public int Rating { get; set; }

        public string Feedback { get; set; }
    }
}
