namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Defines a command-line processor that is aware of the studio window.
    /// </summary>
    public interface IWindowAwareCommandLineProcessor : ICommandLineProcessor
    {
        /// <summary>
        /// Gets or sets the studio window.
        /// </summary>
        IStudioWindow Window { get; set; }
    }
}
