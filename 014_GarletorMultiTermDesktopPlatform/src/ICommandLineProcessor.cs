using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Defines the interface for a command-line processor to be used as an 
    /// extension point service by a command-line processor delegate.  
    /// </summary>
    public interface ICommandLineProcessor
    {
        /// <summary>
        /// Gets the name of the command-line processor task.
        /// </summary>
        string TaskName { get; }

        /// <summary>
        /// Gets the description of the command-line processor task.
        /// </summary>
        string TaskDescription { get; }

        /// <summary>
        /// Gets the command-line arguments the processor implementation supports.
        /// </summary>
        IEnumerable<CommandLineArgumentDefinition> SupportedArguments { get; }

        /// <summary>
        /// This method is called by the command-line processor delegate for every
        /// object implementing this interface as an extension.
        /// </summary>
        /// <param name="args">The command-line arguments that were supplied by the user.</param>
        void ProcessCommandLine(CommandLineArguments args);
    }
}
