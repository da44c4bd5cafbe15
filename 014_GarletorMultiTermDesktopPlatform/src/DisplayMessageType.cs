namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Defines the types of dialog displays that MultiTerm supports.
    /// </summary>
    public enum DisplayMessageType
    {
        /// <summary>
        /// The dialog displays an error message.
        /// </summary>
        Error,
        /// <summary>
        /// The dialog displays a warning message.
        /// </summary>
        Warning,
        /// <summary>
        /// The dialog displays an information message.
        /// </summary>
        Information
    }
}
