namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Represents a reference to a docking view layout configuration.
    /// </summary>
    public interface IDockingViewConfigurationReference
    {
        /// <summary>
        /// Gets the ID of the configuration.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the name of the configuration.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the description of the configuration.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        IDockingViewConfiguration Configuration { get; }
    }
}
