namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// The role of a file in a project.
    /// </summary>
    public enum FileRole
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Translatable
        /// </summary>
        Translatable = 1,
        /// <summary>
        /// Reference
        /// </summary>
        Reference = 2,
        /// <summary>
        /// Localizable
        /// </summary>
        Localizable = 3
    }
}
