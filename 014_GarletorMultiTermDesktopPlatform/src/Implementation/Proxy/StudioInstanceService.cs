/*
 * Defines the named-pipe service that one application instance exposes to others: Ping logs, and
 * Activate and ProcessCommandLine hand their work to the Studio's UI thread. The singleton
 * instance mode lets the host be built around one pre-constructed instance that holds the Studio
 * reference.
 */
using System;
using System.ServiceModel;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Proxy
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
	internal class StudioInstanceService : IStudioInstanceService
	{
		public const string ServiceEndpointName = "StudioInstanceService";

		private ILog _log = GlobalServices.LoggingService.GetLogger(typeof(StudioInstanceService).Name);
		private Studio _studio;

		public StudioInstanceService(Studio studio)
		{
			if (studio == null)
			{
				throw new ArgumentNullException("studio");
			}

			_studio = studio;
		}

		public void Ping()
		{
			_log.Info("Pinged by other application instance");
		}

		/// <summary>
		/// BeginInvoke queues the window activation on the Studio's thread and returns at once, so
		/// the remote caller does not wait for it to finish.
		/// </summary>
		public void Activate()
		{
			_log.Info("Activated by other application instance");
			_studio.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
			{
				_studio.ActiveWindow.Activate();
			}));
		}

		/// <summary>
		/// The command line is processed asynchronously on the Studio's thread. The log line runs
		/// on the service thread before that work starts.
		/// </summary>
		public void ProcessCommandLine(CommandLineArguments commandLine)
		{
			_log.InfoFormat("Processing commandline from other application instance: \"{0}\".", commandLine);
			_studio.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
			{
				_studio.ProcessFullCommandLine(commandLine);
			}));
		}
	}
}
