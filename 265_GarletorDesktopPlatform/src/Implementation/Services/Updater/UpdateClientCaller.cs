using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Starts the update client as a process of its own and tells when it has ended.
	/// </summary>
	internal class UpdateClientCaller : IUpdateClientCaller
	{
		private readonly ILogger<UpdateClientCaller> _logger;

		public UpdateClientCaller(ILogger<UpdateClientCaller> logger)
		{
			_logger = logger;
		}

		public event EventHandler Finished;

		public bool IsRunning(string processFilePath)
		{
			var fullPath = Path.GetFullPath(processFilePath);
			var name = Path.GetFileNameWithoutExtension(processFilePath);
			return Process.GetProcesses().Any(p => IsProcessFor(p, name, fullPath));
		}

		public void Call(string updateClientFilePath, string updateClientParameters)
		{
			try
			{
				var process = new Process
				{
					StartInfo = new ProcessStartInfo(updateClientFilePath, updateClientParameters) { UseShellExecute = false },
					EnableRaisingEvents = true
				};
				process.Exited += (sender, e) =>
				{
					process.Dispose();
					Finished?.Invoke(this, EventArgs.Empty);
				};
				process.Start();
			}
			catch (Exception ex)
			{
				// An update client that cannot start ends the check; the application goes on.
				_logger.LogError(ex, "The update client {UpdateClient} could not be started.", updateClientFilePath);
			}
		}

		private static bool IsProcessFor(Process process, string name, string fullPath)
		{
			try
			{
				return string.Equals(process.ProcessName, name, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(process.MainModule?.FileName, fullPath, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				// Processes of other users cannot be read; they are not this user's updater.
				return false;
			}
			finally
			{
				process.Dispose();
			}
		}
	}
}
