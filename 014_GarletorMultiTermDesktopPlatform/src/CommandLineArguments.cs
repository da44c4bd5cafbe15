using System;
using System.Runtime.Serialization;
using System.Linq;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Collection of command line argument definitions.
    /// </summary>
    [CollectionDataContractAttribute]
    public class CommandLineArguments : System.Collections.ObjectModel.Collection<CommandLineArgument>
    {

        /// <summary>
        /// Initializes a new instance of <see cref="CommandLineArguments"/>.
        /// </summary>
        public CommandLineArguments()
            : base()
        {
        }

        /// <summary>
        /// Gets a <see cref="CommandLineArgument"/> by name or alias.
        /// </summary>
        /// <param name="name">The name of the argument to get.</param>
        /// <returns>The argument if found, null otherwise.</returns>
        /// <remarks>Name lookup is case insensitive.</remarks>
        public CommandLineArgument this[string name]
        {
            get
            {
                foreach (CommandLineArgument arg in this)
                {
                    // Name and aliases are compared without regard to case. The first match in
                    // collection order wins, and an argument with a null Definition or Aliases
                    // throws here.
                    if (string.Equals(arg.Definition.Name, name, StringComparison.OrdinalIgnoreCase) || arg.Definition.Aliases.Contains(name, StringComparer.OrdinalIgnoreCase))
                        return arg;
                }

                return null;
            }
        }
    }
}
