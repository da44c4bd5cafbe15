namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// The values are ordered from most to least severe, and Error has the default value 0.
    /// </summary>
    public enum DisplayMessageType
    {
        /// <summary>
        /// Critical error
        /// </summary>
        Error,
        /// <summary>
        /// General warning
        /// </summary>
        Warning,
        /// <summary>
        /// General information message
        /// </summary>
        Information
    }
}
