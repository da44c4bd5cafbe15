namespace Garletor.TranslationStudioAutomation.IntegrationApi.Packaging
{
    /// <summary>
    /// Represents the message level associated with a package status message.
    /// </summary>
    public enum MessageLevel
    {
        /// <summary>
        /// A normal information message.
        /// </summary>
        Information = 0,

        /// <summary>
        /// A general warning message.
        /// </summary>
        Warning = 1,

        /// <summary>
        /// A general error occurred.
        /// </summary>
        Error = 2,
    }
}
