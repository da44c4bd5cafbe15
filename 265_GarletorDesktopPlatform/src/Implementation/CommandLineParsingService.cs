using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.Desktop.Platform.Adapters;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// Parses the application's command line against the arguments its processors take and hands
    /// the arguments to them: the general processors before the main window opens, the window-aware
    /// ones after. A processor runs only when one of its arguments is on the command line.
    /// </summary>
    internal class CommandLineParsingService : ICommandLineParsingService
    {
        /// <summary>
        /// The argument that sends the command line to a running instance of the application.
        /// </summary>
        private const string ExistingInstanceArgument = "existinginstance";
        private const string NewWindowArgument = "newwindow";

        private readonly IDisplayService _displayService;
        private readonly List<ICommandLineProcessor> _processors;
        private readonly IPluginContainer _pluginContainer;
        private readonly IExternalCommandLineBuilder _externalCommandLineBuilder;
        private bool _externalProcessorsAdded;

        public CommandLineParsingService(IDisplayService displayService, IEnumerable<ICommandLineProcessor> processors,
            IPluginContainer pluginContainer, IExternalCommandLineBuilder externalCommandLineBuilder)
        {
            _displayService = displayService;
            _processors = processors.ToList();
            _pluginContainer = pluginContainer;
            _externalCommandLineBuilder = externalCommandLineBuilder;
        }

        internal IReadOnlyList<ICommandLineProcessor> Processors => _processors;

        /// <summary>
        /// Adds the processors plug-ins declare, through the integration API and the public API;
        /// only the first call adds them.
        /// </summary>
        public void AddExternalCommandLineProcessors()
        {
            if (_externalProcessorsAdded)
            {
                return;
            }
            _externalProcessorsAdded = true;

            if (_externalCommandLineBuilder != null)
            {
                _processors.AddRange(_externalCommandLineBuilder.GetCommandLineProcessors());
            }

            foreach (var publicProcessor in _pluginContainer.GetAllInstancesFor<MideLix.API.CommandLine.ICommandLineProcessor>())
            {
                _processors.Add(new PublicCommandLineProcessorAdapter(publicProcessor));
            }
        }

        /// <summary>
        /// False when the command line asks for help or has errors; the help or the errors are
        /// shown to the user when a window can be shown.
        /// </summary>
        public bool ParseCommandLine(IEventAggregator eventAggregator, string commandLine, out CommandLineArguments arguments, out StartupMode startupMode)
        {
            var definitions = _processors.SelectMany(p => p.SupportedArguments ?? Enumerable.Empty<CommandLineArgumentDefinition>()).ToList();
            definitions.Add(new CommandLineArgumentDefinition(ExistingInstanceArgument, "Opens the command line in a running instance.") { MaxValues = 0 });
            definitions.Add(new CommandLineArgumentDefinition(NewWindowArgument, "Opens a new window.") { MaxValues = 0 });
            definitions.Add(new CommandLineArgumentDefinition(Studio.SecureModeArgument, "Starts in secure mode.") { MaxValues = 0 });

            var parser = new CommandLineParser(definitions);
            arguments = parser.ParseCommandLine(commandLine ?? string.Empty, out var showHelp, out var errors);

            startupMode = arguments[ExistingInstanceArgument] != null ? StartupMode.ExistingInstance
                : arguments[NewWindowArgument] != null ? StartupMode.NewWindow
                : StartupMode.NewInstance;

            if (showHelp)
            {
                Show(GetHelpText());
                return false;
            }

            if (errors.Count > 0)
            {
                Show(string.Join(Environment.NewLine, errors) + Environment.NewLine + Environment.NewLine + GetHelpText());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the processors that need no window; false when one of them failed, which ends the
        /// command-line processing.
        /// </summary>
        public bool ProcessGeneralCommandLineProcessors(CommandLineArguments arguments)
        {
            foreach (var processor in _processors.Where(p => !(p is IWindowAwareCommandLineProcessor)))
            {
                if (!IsAddressed(processor, arguments))
                {
                    continue;
                }

                try
                {
                    processor.ProcessCommandLine(arguments);
                }
                catch (Exception ex)
                {
                    // The failure is shown and logged where the application's exception handling runs.
                    if (GlobalServices.Context.TryGetService<IExceptionHandlingService>(out var exceptionHandling))
                    {
                        exceptionHandling.HandleException(ex);
                    }
                    return false;
                }
            }
            return true;
        }

        public void ProcessWindowAwareCommandLineProcessors(IStudioWindow window, CommandLineArguments arguments)
        {
            foreach (var processor in _processors.OfType<IWindowAwareCommandLineProcessor>())
            {
                if (IsAddressed(processor, arguments))
                {
                    processor.Window = window;
                    processor.ProcessCommandLine(arguments);
                }
            }
        }

        private static bool IsAddressed(ICommandLineProcessor processor, CommandLineArguments arguments)
        {
            return (processor.SupportedArguments ?? Enumerable.Empty<CommandLineArgumentDefinition>()).Any(d => arguments[d.Name] != null);
        }

        private string GetHelpText()
        {
            var help = new StringBuilder();
            foreach (var processor in _processors)
            {
                var supported = processor.SupportedArguments?.ToList();
                if (supported == null || supported.Count == 0)
                {
                    continue;
                }

                help.AppendLine(processor.TaskName + ": " + processor.TaskDescription);
                foreach (var definition in supported)
                {
                    help.AppendLine("  /" + definition.Name + " " + string.Join(" ", definition.SampleValues ?? new string[0]) + "  " + definition.Description);
                }
            }
            return help.ToString();
        }

        private void Show(string text)
        {
            if (_displayService == null || !_displayService.CanDisplay)
            {
                Console.WriteLine(text);
                return;
            }

            using (var dialog = StudioPluginManager.Resolve<IConsoleDialogFactory>()?.CreateConsoleDialog(text))
            {
                dialog?.ShowDialog(null);
            }
        }
    }
}
