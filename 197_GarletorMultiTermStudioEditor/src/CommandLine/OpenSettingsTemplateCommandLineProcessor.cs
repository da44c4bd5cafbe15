/*
 * Handles the st command line switch by importing the settings template file it names into the
 * window through ImportSettingsTemplateAction. ProcessCommandLine looks up the switch, takes its
 * single value as the path and passes it to Process. Process runs the import and then sets the
 * session flag that marks the initial termbase load as done. When the switch is absent, nothing
 * happens.
 */
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.Studio.Editor.Actions.SettingsTemplate;

namespace Garletor.MultiTerm.Studio.Editor.CommandLine
{
    [CommandLineProcessor("MultiTerm.Studio.OpenTermbaseCommandLineProcessor", "Open_Termbase_Command_Line_Description", "Open_Termbase_Command_Line_Name")]
    public class OpenSettingsTemplateCommandLineProcessor : IWindowAwareCommandLineProcessor
    {
        public IStudioWindow Window { get; set; }

        public string TaskDescription
        {
            get
            {
                return Core.Resources.ResourceLibrary.GetString("OpenProjectSettingsCommandLineTaskName");
            }
        }

        public string TaskName
        {
            get
            {
                return Core.Resources.ResourceLibrary.GetString("OpenSettingsTemplateCommandLineTaskDescription");
            }
        }

        public System.Collections.Generic.IEnumerable<CommandLineArgumentDefinition> SupportedArguments
        {
            get
            {
                var args = new System.Collections.Generic.List<CommandLineArgumentDefinition>();

                // The st switch takes exactly one value, the path of the template file.
                args.Add(new CommandLineArgumentDefinition("st", Core.Resources.ResourceLibrary.GetString("OpenSettingsTemplateCommandLineProcessorSwitch"))
                {
                    MinValues = 1,
                    MaxValues = 1,
                    SampleValues = new string[] { "file.sdlmttpl" }
                });

                return args;
            }
        }

        public void ProcessCommandLine(CommandLineArguments args)
        {
            var arg = GetSettingsTemplateCommandLine(args);

            if (arg != null)
            {
                var path = arg.Values[0];

                Process(path);
            }
        }

        private void Process(string path)
        {
            var importAction = new ImportSettingsTemplateAction();
            importAction.ExecuteExternal(this.Window, path);

            // The flag is set only on this path, after the import call returns; a missing st
            // switch leaves it unchanged.
            SessionUtilities.DoneInitialTermbaseLoad = true;
        }

        /// <summary>
        /// Public and static, so callers can test for the switch without an instance; a null result
        /// means the switch was not given.
        /// </summary>
        public static CommandLineArgument GetSettingsTemplateCommandLine(CommandLineArguments args)
        {
            return args["st"];
        }
    }
}
