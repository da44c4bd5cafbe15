/*
 * Parses a command line into arguments and a startup mode, reported through out parameters, then
 * runs general processors and window-aware processors for a given window; external processors are
 * added by a separate call.
 */
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation
{
	public interface ICommandLineParsingService
	{
		bool ParseCommandLine(IEventAggregator eventAggregator, string commandLine, out CommandLineArguments arguments, out StartupMode startupMode );
		bool ProcessGeneralCommandLineProcessors(CommandLineArguments arguments);
		void ProcessWindowAwareCommandLineProcessors(IStudioWindow window, CommandLineArguments arguments);
        void AddExternalCommandLineProcessors();
	}
}
