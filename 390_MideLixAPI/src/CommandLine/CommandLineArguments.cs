using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace MideLix.API.CommandLine
{
    /// <summary>
    /// The arguments handed to a plug-in's command-line processor.
    /// </summary>
    public class CommandLineArguments : Collection<CommandLineArgument>
    {
        /// <summary>
        /// The first argument whose name or alias matches, ignoring case; null when none does.
        /// </summary>
        public CommandLineArgument this[string name] =>
            this.FirstOrDefault(arg => string.Equals(arg.Definition.Name, name, StringComparison.OrdinalIgnoreCase) ||
                                       arg.Definition.Aliases.Contains(name, StringComparer.OrdinalIgnoreCase));
    }
}
