using System.Collections.Generic;

namespace Garletor.Desktop.Platform;

/// <summary>
/// Indicates that the implementer has specific command line processing to do.  You should use 
/// this rather than handling the ApplicationStarted or OnInitializeComplete events, since 
/// those events are also fired when the standard studio window is launched.
/// </summary>
public interface ICommandLineProcessor
{
	/// <summary>
	/// Describes the specific task this implemented is performing.
	/// </summary>
	string TaskName { get; }

	/// <summary>
	/// Text describing the task, given alongside TaskName.
	/// </summary>
	string TaskDescription { get; }

	/// <summary>
	/// The command line arguments that are supported by this processor.
	/// </summary>
	IEnumerable<CommandLineArgumentDefinition> SupportedArguments { get; }

	/// <summary>
	/// Processes the command line arguments.
	/// </summary>
	/// <param name="args">Regular command line arguments (not including StudioExe.exe)</param>
	void ProcessCommandLine(CommandLineArguments args);
}
