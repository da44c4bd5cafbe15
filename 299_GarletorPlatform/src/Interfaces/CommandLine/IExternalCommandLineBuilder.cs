using System.Collections.Generic;

namespace Garletor.Platform.Interfaces.CommandLine
{
    /// <summary>
    /// Gathers the command-line processors that plug-ins declare, as the application's own processors.
    /// </summary>
    public interface IExternalCommandLineBuilder
    {
        IEnumerable<ICommandLineProcessor> GetCommandLineProcessors();
    }
}
