/*
 * Lets an external command-line processor serve as an internal ICommandLineProcessor. Argument
 * definitions are converted to internal form, and parsed arguments are converted to external form
 * before the call is delegated.
 */
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandLine;

namespace Garletor.Desktop.Platform.Adapters
{
    internal class PublicCommandLineProcessorAdapter: ICommandLineProcessor
    {
        private readonly MideLix.API.CommandLine.ICommandLineProcessor _external;

        public PublicCommandLineProcessorAdapter(MideLix.API.CommandLine.ICommandLineProcessor external)
        {
            _external = external;
        }
        
        public string TaskName => _external.TaskName;

        public string TaskDescription => _external.TaskDescription;

        /// <summary>
        /// Builds a fresh list on every read, converting each external definition field by field in
        /// the external sequence's order.
        /// </summary>
        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments
        {
            get
            {
                var arguments = new List<CommandLineArgumentDefinition>();

                foreach (var definition in _external.SupportedArguments)
                {
                    arguments.Add(PublicConverter.CommandLineArgumentDefinitionFromExternal(definition));
                }

                return arguments;
            }   
        }
        public void ProcessCommandLine(Garletor.Platform.Interfaces.CommandLine.CommandLineArguments args)
        {
            // Each argument's definition is converted back to the external type and its values are
            // passed along before the external processor runs.
            var publicArgs = PublicConverter.CommandLineArgumentsFromInternal(args);
            _external.ProcessCommandLine(publicArgs);
        }
    }
}
