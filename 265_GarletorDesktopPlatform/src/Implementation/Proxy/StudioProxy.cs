/*
 * Lets a second launch of the application hand its command line to an instance already running for
 * the same user, over local named pipes. A launching process calls DelegateToExistingInstance. It
 * tries pipe names ending _0 to _9 as a client and writes one length-prefixed UTF-8 frame to the
 * first pipe that accepts it. The running instance calls StartStudioInstanceService once. On a
 * pool thread, that keeps a server pipe open on the lowest free number, reads each frame and
 * replays it on the UI thread through the command-line parsing service. Both sides must agree on
 * InstancePipeName and on the frame layout.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Threading;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Desktop.Platform.Services;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Events;
using SysWindowsForms = System.Windows.Forms;

namespace Garletor.Desktop.Platform.Implementation.Proxy
{
	public class StudioProxy : IStudioProxy, IDisposable
	{
		/// <summary>
		/// Base pipe name, made of the entry assembly name and the escaped user name, so instances
		/// of different users use different pipes. Each real pipe adds "_0" to "_9". Without an
		/// entry assembly the name starts with the underscore.
		/// </summary>
		internal string InstancePipeName { get; set; } = Assembly.GetEntryAssembly()?.GetName().Name + "_" + Uri.EscapeDataString(Environment.UserName);
		internal string CommandLine { get; set; } = Environment.CommandLine;

		/// <summary>
		/// Number of pipe names tried on both sides, so up to ten running instances can each hold a
		/// listening pipe.
		/// </summary>
		private const int MaxPipes = 10;
		/// <summary>
		/// A timeout only means no instance listens on that number, so a launch with nothing to
		/// reach waits at most about 10 × 50 ms = 500 ms before giving up.
		/// </summary>
		private const int PipeConnectionTimeoutInMilliseconds = 50;

		/// <summary>
		/// Current server pipe, replaced on each listening round by the background loop and closed
		/// by Dispose.
		/// </summary>
		private NamedPipeServerStream _serverPipe;
		private readonly ILogger<StudioProxy> _log;
		private readonly IEventAggregator _eventAggregator;
		public bool AllowMultipleInstances { get; set; } = true;

		public StudioProxy(ILogger<StudioProxy> log, IEventAggregator eventAggregator)
		{
			_log = log;
			_eventAggregator = eventAggregator;
		}

		/// <summary>
		/// Returns true only when a whole frame was written to some existing instance. With
		/// AllowMultipleInstances true, delegation is tried only for StartupMode.ExistingInstance
		/// with canUseExistingInstance set. With it false, delegation is always tried.
		/// </summary>
		public bool DelegateToExistingInstance(StartupMode startupMode, bool canUseExistingInstance)
		{
			if (AllowMultipleInstances)
			{
				if (startupMode != StartupMode.ExistingInstance || canUseExistingInstance == false)
				{
					return false;
				}
			}

			//	Trying with all possible pipe numbers.
			for (var pipeNumber = 0; pipeNumber < MaxPipes; pipeNumber++)
			{
				using (var clientPipe = new NamedPipeClientStream(
					".", string.Format("{0}_{1}", InstancePipeName, pipeNumber),
					PipeDirection.Out))
				{
					_log.LogInformation(string.Format("Checking for existing application instance {0}.", pipeNumber));
						//	Do not wait too much for connection timeout. Basically we check if there another instance of the app already up and running.
					try
					{
						clientPipe.Connect(PipeConnectionTimeoutInMilliseconds);
					}
					catch (TimeoutException)
					{
						_log.LogInformation("No existing application instance found.");
						continue;
					}
					catch (UnauthorizedAccessException)
					{
						_log.LogInformation("No existing application instance found with authorized access.");
						continue;
					}

					if (clientPipe.CanWrite == false)
					{
						_log.LogInformation("No existing application instance found with support for receiving commands.");
						continue;
					}

					//	Transmit the command for execution to the existing application instance.
					_log.LogInformation("Processing command line in existing instance.");
					var commandLine = CommandLine;
					var bytes = Encoding.UTF8.GetBytes(commandLine);

					var length = bytes.Length;
					// Frame header is the byte count as a 4-byte Int32 from BitConverter, which
					// the listener decodes with BitConverter.ToInt32. For example, a 10-byte
					// command line is sent as the 4 bytes of 10 followed by those 10 bytes.
					var buffer = BitConverter.GetBytes(length);
					try
					{
						clientPipe.Write(buffer, 0, 4);
						clientPipe.Write(bytes, 0, length);
						clientPipe.Flush();
					}
					catch (IOException ex)
					{
						_log.LogError(ex, "An error has occurred while sending the command to the existing instance.");
						// A failed write moves on to the next pipe number instead of returning, so
						// another instance can still receive the command.
						continue;
					}

					return true;
				}
			}
			// Reached when no pipe number took a connection and a full frame, so the caller has to
			// run as a new instance.
			return false;
		}

		public void StartStudioInstanceService(IStudio studio, ICommandLineParsingService commandLineParsingService)
		{
			// The listening loop runs off the caller's thread because WaitForConnection blocks,
			// and the loop never returns.
			ThreadPool.QueueUserWorkItem(state => RunStudioInstanceService(studio, commandLineParsingService));
		}

		private void RunStudioInstanceService(IStudio studio, ICommandLineParsingService commandLineParsingService)
		{
			while (true)
			{
				// Each round takes the lowest pipe number whose server pipe can be created.
				// Creating one whose name another listener already holds throws, is caught below,
				// and moves on to the next number.
				for (var pipeNumber = 0; pipeNumber < MaxPipes; pipeNumber++)
				{
					try
					{
						// Kept in the field so Dispose can close the pipe that is currently
						// waiting.
						using (_serverPipe = new NamedPipeServerStream(
							string.Format("{0}_{1}", InstancePipeName, pipeNumber),
							PipeDirection.In))
						{
							try
							{
								//	Wait for another instance.
								_serverPipe.WaitForConnection();
								//	Read frame length.
								var buffer = new byte[4];
								_serverPipe.Read(buffer, 0, buffer.Length);
								// A negative length is rejected; a length of zero yields an empty
								// command line.
								var length = BitConverter.ToInt32(buffer, 0);
								if (length < 0)
								{
									throw new IOException("Invalid command frame length.");
								}
								//	Read the frame.
								buffer = ReadFrame(_serverPipe, length);
								var commandLine = Encoding.UTF8.GetString(buffer);

								// Reading stays on the pool thread, while activation and command
								// processing are queued to the UI thread through BeginInvoke, so
								// the loop does not wait for them before taking the next
								// connection.
								studio.BeginInvoke(new SysWindowsForms.MethodInvoker(() =>
								{
									_log.LogInformation("Activated by other application instance.");
									studio.ActiveWindow.Activate();

									// process the command line
									_log.LogInformation("Processing commandline from other application instance: \"{0}\".", commandLine);

									// Parsing, general processors and window-aware processors run
									// in this order, and either of the first two returning false
									// stops processing for this command line.
									if (commandLineParsingService.ParseCommandLine(_eventAggregator, commandLine, out var commandLineArguments, out var startupMode) == false)
									{
										// error already handled
										return;
									}

									if (commandLineParsingService.ProcessGeneralCommandLineProcessors(commandLineArguments) == false)
									{
										// a ProcessCommandLine command has returned false for ContinueProcessing
										return;
									}

									commandLineParsingService.ProcessWindowAwareCommandLineProcessors(studio.ActiveWindow, commandLineArguments);
								}));
							}
							catch (IOException ex)
							{
								_log.LogError(ex, "An error has occurred while communicating with the instance requesting command execution.");
							}
						}
						// After one connection, whatever its outcome, the for loop ends and the
						// while loop starts again at pipe number 0.
						break;
					}
					catch (IOException ex)
					{
						_log.LogInformation(ex, "Application instance deactivated: the application is exiting, or there is either" +
												   " another instance available already, or cannot set up communication.");
					}
					catch (UnauthorizedAccessException ex)
					{
						_log.LogInformation(
												   ex, "Application instance deactivated: there is either another instance already but" +
												   " accessing it is unauthorizated.");
					}
				}
			}
		}

		/// <summary>
		/// Reads exactly length bytes in chunks of up to 4096, since one Read on a pipe can return
		/// fewer bytes than asked. For example, length 5000 takes a 4096-byte read and then a
		/// 904-byte read when each read fills. Running out of data early throws
		/// EndOfStreamException, an IOException, which the listener logs.
		/// </summary>
		private static byte[] ReadFrame(Stream stream, int length)
		{
			using (var frame = new MemoryStream())
			{
				var chunk = new byte[4096];
				var remaining = length;
				while (remaining > 0)
				{
					var read = stream.Read(chunk, 0, Math.Min(chunk.Length, remaining));
					if (read <= 0)
					{
						throw new EndOfStreamException("The command frame ended before its declared length.");
					}
					frame.Write(chunk, 0, read);
					remaining -= read;
				}
				return frame.ToArray();
			}
		}

		public void Dispose()
		{
			_serverPipe?.Dispose();
		}
	}
}
