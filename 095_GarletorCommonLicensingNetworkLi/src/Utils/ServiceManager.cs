/*
 * Controls one Windows service by name through ServiceController. Exists treats any failure to
 * read the display name as "not installed". Start and ReStart return false rather than throw on
 * failure, and each waits up to the timeout for the service to reach the target state.
 */
using System;
using System.ServiceProcess;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Utils
{
	internal class ServiceManager : IServiceManager
	{
		/// <summary>
		/// Measured in seconds, and applied to each WaitForStatus call separately.
		/// </summary>
		private const int Timeout = 60;
		private readonly ServiceController _service;
		private readonly ILogger _logger;


		public ServiceManager(string serviceName, ILogger logger)
		{
			if (string.IsNullOrEmpty(serviceName))
			{
				throw new ArgumentNullException("serviceName");
			}

			_service = new ServiceController(serviceName);
			_logger = logger;
		}

		public bool Exists
		{
			get
			{
				try
				{
					// Reading DisplayName throws when the service is not installed, and the catch
					// turns that into false.
					return !string.IsNullOrEmpty(_service.DisplayName);
				}
				catch
				{
					return false;
				}
			}
		}

		public bool ReStart()
		{
			if (!Exists)
			{
				return false;
			}

			try
			{
				var timeout = TimeSpan.FromSeconds(Timeout);
				// Only a running service is stopped first; any other state goes straight to Start.
				if (_service.Status == ServiceControllerStatus.Running)
				{
					_logger.LogDebug("Stopping service " + _service.DisplayName + ".");
					_service.Stop();
					_service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
				}

				_logger.LogDebug("Starting service " + _service.DisplayName + ".");
				_service.Start();
				_service.WaitForStatus(ServiceControllerStatus.Running, timeout);
				return true;
			}
			catch (Exception e)
			{
				_logger.LogDebug("Failed to restart service " + _service.DisplayName + ". " + e.Message);
				return false;
			}
		}

		public bool Start()
		{
			if (Exists)
			{
				try
				{
					var timeout = TimeSpan.FromSeconds(Timeout);

					// Only a stopped or stop-pending service is started; a running or
					// start-pending service returns true without waiting.
					if ((_service.Status == ServiceControllerStatus.Stopped) || (_service.Status == ServiceControllerStatus.StopPending))
					{
						_service.Start();
						// A timeout after 60 seconds throws, and the catch below returns false.
						_service.WaitForStatus(ServiceControllerStatus.Running, timeout);
					}

					return true;
				}
				catch
				{
					return false;
				}
			}

			return false;
		}
	}
}
