using System.Collections.Generic;

namespace Garletor.Desktop.IntegrationApi.Extensions.CommandLine
{
    /// <summary>
    /// A plug-in's handler of command-line arguments: it names the arguments it takes and
    /// processes them when the application starts with them.
    /// </summary>
    public interface IExternalCommandLineProcessor
    {
        string TaskName { get; }

        string TaskDescription { get; }

        IEnumerable<ExternalCommandLineArgumentDefinition> SupportedArguments { get; }

        void ProcessCommandLine(ExternalCommandLineArguments args);
    }
}
