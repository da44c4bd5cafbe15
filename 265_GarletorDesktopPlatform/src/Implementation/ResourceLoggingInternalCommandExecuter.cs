using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.OS;
using System;
using System.Diagnostics;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// This class is to be used when wrapping InternalCommands marked with ResourceLoggingAttribute
	/// This decorator class when passed to the InternalCommandHelper.ExecuteWithResourceLogging will result in
	/// the start and end of this command being reported with ResourceLogging of the current process.
	/// Further logging can be done from within the wrapped command.
	/// </summary>
	/// <typeparam name="TCommandData">Type of command data</typeparam>
	internal class ResourceLoggingInternalCommandExecuter<TCommandData> : IResourceLoggingCommandExecuter<TCommandData>
	{
		private readonly IInternalCommand<TCommandData> _decoratedCommand;
		private readonly IResourcesFormatter _resourcesFormatter;
		private readonly ILogger<ResourceLoggingInternalCommandExecuter<TCommandData>> _logger;

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceLoggingInternalCommandExecuter{TCommandData}"/> class.
		/// </summary>
		/// <param name="decorated">The command to decorate with resource logging.</param>
		/// <param name="resourcesFormatter">Used to format the resources, for example memory.</param>
		/// <param name="log">The log.</param>
		public ResourceLoggingInternalCommandExecuter(IInternalCommand<TCommandData> decorated, IResourcesFormatter resourcesFormatter, ILogger<ResourceLoggingInternalCommandExecuter<TCommandData>> log)
		{
			_decoratedCommand = decorated;
			_resourcesFormatter = resourcesFormatter;
			_logger = log;
		}

		/// <summary>
		/// Executes the command with resource logging.
		/// </summary>
		/// <param name="commandData">The command data.</param>
		/// <param name="message">The message to add to the logging at start and end of the command.</param>
		public void ExecuteWithResourceLogging(TCommandData commandData, string message)
		{
			// A fresh id per run pairs the Start and Finish lines in the log even when runs
			// interleave.
			var cmdId = Guid.NewGuid();
			// Checked once so both log lines are written or skipped together, even if the level
			// changes mid-run.
			var logEnabled = _logger.IsEnabled(LogLevel.Information);
			// The same process adapter serves both snapshots so start and finish figures describe
			// one process object.
			var currentProcess = new ProcessAdapter(Process.GetCurrentProcess());
			LogResources(currentProcess, $"Start#Id={cmdId}#{message}", logEnabled);
			// If the command throws, the exception propagates and no Finish line is written for
			// this id.
			_decoratedCommand.Execute(commandData);
			LogResources(currentProcess, $"Finish#Id={cmdId}#{message}", logEnabled);
		}

		/// <summary>
		/// Logs the resources.
		/// </summary>
		/// <param name="process">The process to get the resources from.</param>
		/// <param name="message">The message used in the logging.</param>
		/// <param name="isInfoEnabled">Determines if logging is enabled or not.</param>
		private void LogResources(IProcessAdapter process, string message, bool isInfoEnabled)
		{
			// Skipping here also avoids the cost of gathering and formatting resource figures when
			// nothing would be logged.
			if (isInfoEnabled)
			{
				try
				{
					var logMessage = _resourcesFormatter.FormatResourcesFor(process, message);
					_logger.LogInformation(logMessage);
				}
				catch (Exception e)
				{
					// Failures while reading or formatting resources are logged as warnings and
					// swallowed, so they never stop the wrapped command.
					_logger.LogWarning(e, "Could not get system resources statistics for current process");
				}
			}
		}
	}
}
