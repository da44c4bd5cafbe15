/*
 * Holds command-line arguments as a data-contract collection and finds one by its definition's
 * name or any alias, ignoring case.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.Desktop.Platform
{
	[CollectionDataContract]
	public class CommandLineArguments : Collection<CommandLineArgument>
	{
		public CommandLineArguments()
		{
		}

        public CommandLineArgument this[string name]
        {
            get
            {
                foreach(CommandLineArgument arg in this)
                {
                    // Earlier entries win when two definitions share a name or alias.
                    if (string.Equals(arg.Definition.Name, name, StringComparison.OrdinalIgnoreCase) ||
                        arg.Definition.Aliases.Contains(name, StringComparer.OrdinalIgnoreCase))
                    {
                        return arg;
                    }
                }
                // No match gives null, not an exception.
                return null;
            }
        }
	}
}
