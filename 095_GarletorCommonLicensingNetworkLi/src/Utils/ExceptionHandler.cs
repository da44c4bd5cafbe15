/*
 * Handles a licensing exception in four steps: it logs it, shows its message to the user, tags it
 * with the given telemetry event name, and reports it with the error code.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.Common.Licensing.Provider.Core.Helpers;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Utils
{
	internal class ExceptionHandler : IExceptionHandler
	{
		private readonly INotificationPresenter _notificationPresenter;

		public ExceptionHandler(INotificationPresenter notificationPresenter)
		{
			_notificationPresenter = notificationPresenter;
		}
		
		public void Handle(Exception exc, ILogger log, string telemetryId, string errorCode)
		{
			log.LogError(exc, exc.Message);
			// The user sees the raw exception message.
			_notificationPresenter.ShowError(exc.Message);
			exc.SetTrackingEventName(telemetryId);
			TelemetryReporter.ReportException(exc, errorCode);
		}
	}
}
