using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.Platform.Interfaces.CommandLine
{
    /// <summary>
    /// The arguments parsed from a command line.
    /// </summary>
    [CollectionDataContract]
    public class CommandLineArguments : Collection<CommandLineArgument>
    {
        public CommandLineArguments()
        {
        }

        /// <summary>
        /// Name and aliases are matched ignoring case; the first argument in collection order that
        /// matches wins. Returns null when nothing matches.
        /// </summary>
        public CommandLineArgument this[string name]
        {
            get
            {
                foreach (var arg in this)
                {
                    if (string.Equals(arg.Definition.Name, name, StringComparison.OrdinalIgnoreCase) ||
                        arg.Definition.Aliases.Contains(name, StringComparer.OrdinalIgnoreCase))
                    {
                        return arg;
                    }
                }

                return null;
            }
        }
    }
}
