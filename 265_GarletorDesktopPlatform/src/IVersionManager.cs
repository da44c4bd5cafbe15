namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Defines the standard interface for the version manager.
    /// </summary>
    public interface IVersionManager
    {
        /// <summary>
        /// Gets the version of the component corresponding to the component id passed in.
        /// </summary>
        /// <param name="componentId">The component id.</param>
        /// <returns>The version that corresponds to the component id.</returns>
        string GetVersion(string componentId);

        /// <summary>
        /// Sets the version of the component corresponding to the component id passed in.
        /// </summary>
        /// <param name="componentId">The component id.</param>
        /// <param name="version">The version.</param>
        void SetVersion(string componentId, string version);

        /// <summary>
        /// Reads the kept versions; until it runs there are none.
        /// </summary>
        void Load();

        /// <summary>
        /// Keeps the versions set.
        /// </summary>
        void Save();
    }
}
