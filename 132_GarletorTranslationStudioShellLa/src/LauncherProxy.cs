/*
 * Gathers document paths from several launches into one instance over a named pipe. The first
 * instance stores its own path and starts a background listener that appends each received path to
 * the shared Documents list. It then passes that list to the studio launcher. Later instances
 * connect as clients and send their path as a 4-byte length followed by UTF-8 bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Garletor.TranslationStudio.ShellLauncher
{
	public class LauncherProxy : ILauncherProxy
	{
		private readonly IStudioLauncher _launcher;

		/// <summary>
		/// Both sides build this name the same way, so only launches of the same entry assembly by
		/// the same user share a pipe; a user name "a b" becomes "a%20b".
		/// </summary>
		internal string InstancePipeName { get; set; } = $"{Assembly.GetEntryAssembly()?.GetName().Name}_{Uri.EscapeDataString(Environment.UserName)}";
		private List<string> Documents { get; set; }

		public LauncherProxy(IStudioLauncher launcher)
		{
			_launcher = launcher;
		}

		public void Run(bool isFirstInstance, string path)
		{
			if (isFirstInstance)
			{
				RunAsServerInstance(path);
			}
			else
			{
				DelegateToExistingInstance(path);
			}
		}

		private void RunAsServerInstance(string path)
		{
			StartLauncherInstanceService(path);
			Thread.Sleep(500);
			LaunchStudio();
		}

		private void StartLauncherInstanceService(string path)
		{
			// The list starts with this instance's own path, and the listener appends to this same
			// list.
			Documents = new List<string> { path };
			ThreadPool.QueueUserWorkItem(state => RunLauncherInstanceService());
		}

		private void RunLauncherInstanceService()
		{
			while (true)
			{
				using (var pipeServer =
					new NamedPipeServerStream(InstancePipeName, PipeDirection.In))
				{
					pipeServer.WaitForConnection();

					// A client that disconnects before sending the full 4-byte header is dropped,
					// and the server waits for the next client.
					byte[] pathLength = new byte[4];
					int headerRead = 0;
					while (headerRead < pathLength.Length)
					{
						int read = pipeServer.Read(pathLength, headerRead, pathLength.Length - headerRead);
						if (read == 0)
						{
							break;
						}
						headerRead += read;
					}
					if (headerRead < pathLength.Length)
					{
						continue;
					}
					int length = BitConverter.ToInt32(pathLength, 0);
					if (length < 0)
					{
						continue;
					}
					using (var pathBytes = new MemoryStream())
					{
						byte[] buffer = new byte[4096];
						int remaining = length;
						// The body is read in chunks of up to 4096 bytes, so a length of 5000
						// takes one read of 4096 and one of 904. A truncated body adds nothing.
						while (remaining > 0)
						{
							int read = pipeServer.Read(buffer, 0, Math.Min(buffer.Length, remaining));
							if (read == 0)
							{
								break;
							}
							pathBytes.Write(buffer, 0, read);
							remaining -= read;
						}
						if (remaining > 0)
						{
							continue;
						}
						string path = Encoding.UTF8.GetString(pathBytes.ToArray());
						Documents.Add(path);
					}
				}
			}
		}

		private void DelegateToExistingInstance(string path)
		{
			using (var pipeClient =
				new NamedPipeClientStream(".", InstancePipeName, PipeDirection.Out))
			{
				// Waits at most one second for a listening instance.
				pipeClient.Connect(1000);
				byte[] pathBytes = Encoding.UTF8.GetBytes(path);
				int length = pathBytes.Length;
				byte[] pathLength = BitConverter.GetBytes(length);
				// Sends the header before the body, in the same order the server reads them.
				pipeClient.Write(pathLength, 0, 4);
				pipeClient.Write(pathBytes, 0, length);
				pipeClient.Flush();
			}
		}

		private void LaunchStudio()
		{
			_launcher.Launch(Documents);
		}
	}
}
