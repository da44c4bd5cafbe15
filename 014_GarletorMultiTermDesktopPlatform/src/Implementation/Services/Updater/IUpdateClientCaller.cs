using System;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Starts the update client process and reports whether it is already running.
	/// </summary>
	internal interface IUpdateClientCaller
	{
		bool IsRunning(string processFilePath);

		/// <summary>
		/// Calls the UpdateClient.exe.
		/// </summary>
		/// <param name="updateClientFilePath">The path of the updateclient.exe.</param>
		/// <param name="updateClientParameters">The updateclient.exe parameters.</param>
		void Call(string updateClientFilePath, string updateClientParameters);

		/// <summary>
		/// Raised when the update client started by <see cref="Call"/> has exited.
		/// </summary>
		event EventHandler Finished;
	}
}
