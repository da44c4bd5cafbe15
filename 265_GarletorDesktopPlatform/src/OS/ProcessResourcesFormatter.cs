using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.OS
{
	/// <summary>
	/// Formats what processes use (memory, threads, handles, processor time) into one log line
	/// per process: "&lt;message&gt;#PROCESS=name#WORKINGSET=..#PRIVATEMEMORY=..#THREADS=..#HANDLES=..#CPU=..".
	/// A process whose values cannot be read (it has exited, or access is denied) is logged as a
	/// warning and left out.
	/// </summary>
	public class ProcessResourcesFormatter : IResourcesFormatter
	{
		private readonly ILogger<ProcessResourcesFormatter> _logger;

		public ProcessResourcesFormatter(ILogger<ProcessResourcesFormatter> logger)
		{
			_logger = logger;
		}

		public string FormatResourcesFor(IProcessAdapter process, string message)
		{
			return string.Format(CultureInfo.InvariantCulture,
				"{0}#PROCESS={1}#WORKINGSET={2}#PRIVATEMEMORY={3}#THREADS={4}#HANDLES={5}#CPU={6}",
				message, process.ProcessName, process.WorkingSet64, process.PrivateMemorySize64,
				process.ThreadsCount, process.HandleCount, process.TotalProcessorTime);
		}

		public string FormatResourcesFor(IEnumerable<IProcessAdapter> processes, string message)
		{
			var builder = new StringBuilder();
			foreach (var process in processes)
			{
				try
				{
					builder.AppendLine(FormatResourcesFor(process, message));
				}
				catch (Exception e) when (e is InvalidOperationException || e is System.ComponentModel.Win32Exception || e is NotSupportedException)
				{
					_logger.LogWarning(e, "The resources of a process could not be read.");
				}
			}

			return builder.ToString();
		}
	}
}
