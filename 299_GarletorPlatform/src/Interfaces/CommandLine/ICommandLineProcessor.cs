using System.Collections.Generic;

namespace Garletor.Platform.Interfaces.CommandLine
{
    /// <summary>
    /// Handles a command-line task: names the arguments it takes and acts on them when they are given.
    /// </summary>
    public interface ICommandLineProcessor
    {
        string TaskName { get; }

        string TaskDescription { get; }

        IEnumerable<CommandLineArgumentDefinition> SupportedArguments { get; }

        void ProcessCommandLine(CommandLineArguments args);
    }
}
