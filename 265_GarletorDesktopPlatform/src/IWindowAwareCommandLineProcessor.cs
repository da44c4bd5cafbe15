using Garletor.Platform.Interfaces.CommandLine;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// A command-line processor that runs once the main window is open; the window is set before
    /// it processes its arguments.
    /// </summary>
    public interface IWindowAwareCommandLineProcessor : ICommandLineProcessor
    {
        IStudioWindow Window { get; set; }
    }
}
