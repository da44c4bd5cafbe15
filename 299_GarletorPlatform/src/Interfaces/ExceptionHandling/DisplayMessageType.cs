namespace Garletor.Platform.Interfaces.ExceptionHandling
{
    /// <summary>
    /// How a message about an exception is shown.
    /// </summary>
    public enum DisplayMessageType
    {
        /// <summary>
        /// Nothing is shown.
        /// </summary>
        None,
        Error,
        Warning,
        Information,
        /// <summary>
        /// The message is shown as it is, in place of the general error text.
        /// </summary>
        HighPriority
    }
}
