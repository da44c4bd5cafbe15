/*
 * Declares a bare "noautoupdate" command-line switch and records whether it was given in a static
 * property that can be read without an instance.
 */
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandLine;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
    internal class NoAutoUpdateCommandLineProcessor : ICommandLineProcessor
    {
        private const string NoAutoUpdateArgument = "noautoupdate";

        public static bool NoAutoUpdateParameter { get; private set; }

        public string TaskName => StringResources.NoAutoUpdateCommandLineArgument_Name;

        public string TaskDescription => StringResources.NoAutoUpdateCommandLineArgument_Description;

        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments
        {
            get
            {
                // MinValues and MaxValues of 0 make this a flag that takes no values.
                CommandLineArgumentDefinition noAutoUpdate = new CommandLineArgumentDefinition(NoAutoUpdateArgument, StringResources.NoAutoUpdateCommandLineArgument_Description) { MinValues = 0, MaxValues = 0 };
                return new List<CommandLineArgumentDefinition>() { noAutoUpdate };
            }
        }

        public void ProcessCommandLine(CommandLineArguments args)
        {
            // A non-null indexer result marks the switch as present. Until this method runs, the
            // property keeps its default of false.
            NoAutoUpdateParameter = args[NoAutoUpdateArgument] != null;
        }
    }
}
