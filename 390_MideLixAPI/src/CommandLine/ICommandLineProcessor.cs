using System.Collections.Generic;

namespace MideLix.API.CommandLine
{
    /// <summary>
    /// A plug-in's handler for a command-line task.
    /// </summary>
    public interface ICommandLineProcessor
    {
        string TaskName { get; }

        string TaskDescription { get; }

        IEnumerable<CommandLineArgumentDefinition> SupportedArguments { get; }

        void ProcessCommandLine(CommandLineArguments args);
    }
}
