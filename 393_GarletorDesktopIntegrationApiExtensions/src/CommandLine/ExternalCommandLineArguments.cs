using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.Desktop.IntegrationApi.Extensions.CommandLine
{
    /// <summary>
    /// The arguments of a command line, found by name or alias, ignoring case.
    /// </summary>
    public class ExternalCommandLineArguments : Collection<ExternalCommandLineArgument>
    {
        /// <summary>
        /// Null when the command line has no such argument.
        /// </summary>
        public ExternalCommandLineArgument this[string name]
        {
            get
            {
                return this.FirstOrDefault(arg => string.Equals(arg.Definition.Name, name, StringComparison.OrdinalIgnoreCase)
                    || (arg.Definition.Aliases != null && arg.Definition.Aliases.Contains(name, StringComparer.OrdinalIgnoreCase)));
            }
        }
    }
}
