/*
 * Starts the update client as its own process and raises Finished once that process exits. If the
 * process cannot start, the error is logged and nothing is thrown, so Finished is not raised.
 */
using System;
using System.Diagnostics;
using System.IO;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Runs the update client as a separate process and tells when it has exited.
	/// </summary>
	internal class UpdateClientCaller : IUpdateClientCaller
	{
		private readonly ILog _log;

		public UpdateClientCaller(ILog log)
		{
			_log = log;
		}

		public event EventHandler Finished;

		public bool IsRunning(string processFilePath)
		{
			// Matching is by process name only: a path such as C:\x\client.exe becomes "client",
			// and any process with that name counts.
			return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processFilePath)).Length > 0;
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
				_log.Error("Failed to start the update client: " + updateClientFilePath, ex);
			}
		}
	}
}
