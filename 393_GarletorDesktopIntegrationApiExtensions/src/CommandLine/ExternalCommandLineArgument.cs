using System.Collections.Generic;

namespace Garletor.Desktop.IntegrationApi.Extensions.CommandLine
{
    /// <summary>
    /// An argument on the command line with the values that followed it.
    /// </summary>
    public class ExternalCommandLineArgument
    {
        public ExternalCommandLineArgument(ExternalCommandLineArgumentDefinition definition)
        {
            Definition = definition;
        }

        public ExternalCommandLineArgumentDefinition Definition { get; }

        public IList<string> Values { get; set; } = new List<string>(1);
    }
}
