using System.Collections.Generic;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Editor.CommandLine
{
    /// <summary>
    /// The two resource keys supply the processor's description and name.
    /// </summary>
    [CommandLineProcessor("MultiTerm.Studio.CommunicationSettingsCommandLineProcessor",
                          "Communication_Settings_Command_Line_Description", 
                          "Communication_Settings_Command_Line_Name")]
    class CommunicationSettingsCommandLineProcessor : ICommandLineProcessor
    {
        #region Properties

        public string TaskName
        {
            get { return ResourceLibrary.GetString("CommunicationSettingsCommandLineTaskName"); }
        }

        public string TaskDescription
        {
            get { return ResourceLibrary.GetString("CommunicationSettingsCommandLineTaskDescription"); }
        }

        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments
        {
            get
            {
                List<CommandLineArgumentDefinition> parameters = new List<CommandLineArgumentDefinition>();
                // The switch is -s and takes exactly one value.
                CommandLineArgumentDefinition server = new CommandLineArgumentDefinition("s", ResourceLibrary.GetString("CommunicationSettingsCommandLineServerSwitch")) { MinValues = 1, MaxValues = 1, SampleValues = new[] { "server" } };
                parameters.Add(server);

                return parameters;
            }
        }

        #endregion

        #region Methods

        public void ProcessCommandLine(CommandLineArguments args)
        {
            CommandLineArgument server = GetServerCommandLine(args);
            if (server != null)
            {
                // Once the communication settings have been read, a server on the command line is
                // rejected rather than applied.
                if (CommunicationSettings.HasPerformedInitialRead)
                {
                    // Show an error message saying that we cannot re-process the command line as the 
                    // user settings have already been read (in order to get the last used values from
                    // MultiTerm itself - we don't want the command line to overwrite those).
                    GlobalServices.MessageService.ShowInformation(
                        (System.Windows.Forms.IWin32Window)null, ResourceLibrary.GetString("Cannot_Reprocess_Server_Commmand_Line"));
                    return;
                }

                // Overwrite the setting value with whatever is on the command line.
                CommunicationSettings.CommandLineBusinessServer = server.Values[0];
            }
        }

        private static CommandLineArgument GetServerCommandLine(CommandLineArguments args)
        {
            return args["s"];
        }

        #endregion
    }
}
