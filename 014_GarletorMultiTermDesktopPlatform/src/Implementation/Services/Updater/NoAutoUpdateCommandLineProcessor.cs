/*
 * Registers a command-line switch that takes no values and records in a static flag whether it was
 * present at startup. ProcessCommandLine sets the flag from the parsed arguments.
 * NoAutoUpdateParameter exposes it statically so it can be read without holding the processor
 * instance, and it stays false until ProcessCommandLine runs.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
    /// <summary>
    /// Allows MultiTerm startup to suppress the auto update process. Useful for automated test to gain control and startup/shutdown.
    /// </summary>
    [CommandLineProcessor(Id = "CreateProjectCommandLineProcessor_Id", Name = "CreateProjectCommandLineProcessor_Name")]
    class NoAutoUpdateCommandLineProcessor: ICommandLineProcessor
    {
        private static bool _noAutoUpdateParameter;
        private const string NoAutoUpdateArgument = "noautoupdate";

        public static bool NoAutoUpdateParameter
        {
            get { return _noAutoUpdateParameter; }
        }

        public string TaskName
        {
            get { return StringResources.NoAutoUpdateCommandLineArgument_Name; }
        }

        public string TaskDescription
        {
            get { return StringResources.NoAutoUpdateCommandLineArgument_Description; }
        }

        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments
        {
            get
            {
                // A new list is built on each read, holding the single switch definition.
                var args = new List<CommandLineArgumentDefinition>();
                var argument = new CommandLineArgumentDefinition(NoAutoUpdateArgument, StringResources.NoAutoUpdateCommandLineArgument_Description);
                
                // Zero minimum and maximum values make it a bare flag, "noautoupdate" with no
                // following value.
                argument.MinValues = 0;
                argument.MaxValues = 0;
                
                args.Add(argument);
                
                return args;
            }
        }

        public void ProcessCommandLine(CommandLineArguments commandLineArguments)
        {
            // The indexer yields non-null only when the switch was supplied, so its absence sets
            // the flag back to false on each call.
            _noAutoUpdateParameter = commandLineArguments[NoAutoUpdateArgument] != null;
        }
    }
}
