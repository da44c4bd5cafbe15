namespace Garletor.Platform.Interfaces.ExceptionHandling
{
    /// <summary>
    /// What an exception display filter found about an exception: the message to show the user and how.
    /// </summary>
    public class ExceptionDisplayInfo
    {
        public ExceptionDisplayInfo(string displayMessage, bool showExceptionDetails)
            : this(displayMessage, DisplayMessageType.Error, showExceptionDetails)
        {
        }

        public ExceptionDisplayInfo(string displayMessage, DisplayMessageType displayMessageType)
            : this(displayMessage, displayMessageType, false)
        {
        }

        /// <summary>
        /// The public constructors set type Error with a details flag, or a chosen type with details
        /// off; only derived classes can set both.
        /// </summary>
        protected ExceptionDisplayInfo(string displayMessage, DisplayMessageType displayMessageType, bool showExceptionDetails)
        {
            DisplayMessage = displayMessage;
            DisplayMessageType = displayMessageType;
            ShowExceptionDetails = showExceptionDetails;
        }

        public string DisplayMessage { get; set; }

        public DisplayMessageType DisplayMessageType { get; set; }

        public bool ShowExceptionDetails { get; set; }
    }
}
