namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Project TM package options.
    /// </summary>
    public enum ProjectTranslationMemoryPackageOptions
    {
        /// <summary>
        /// Nothing
        /// </summary>
        None,
        /// <summary>
        /// Use the existing versions of the TMs on the server.
        /// </summary>
        UseExisting,
        /// <summary>
        /// Create a new set of TMs and resource folder for this project.
        /// </summary>
        CreateNew
    }
}
