namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Project message level.
    /// </summary>
    public enum MessageLevel
    {
        /// <summary>
        /// Information
        /// </summary>
        Information,
        /// <summary>
        /// Warning
        /// </summary>
        Warning,
        /// <summary>
        /// An error
        /// </summary>
        Error
    }
}
