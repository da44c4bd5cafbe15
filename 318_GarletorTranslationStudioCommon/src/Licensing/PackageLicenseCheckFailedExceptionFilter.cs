/*
 * Turns a failed package license check into a localized error message that names the active
 * license, with the exception details hidden.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.Platform.Interfaces.ExceptionHandling;

namespace Garletor.TranslationStudio.Common.Licensing
{
	// PackageLicenseCheckFailedException.Message is of low quality compared with rest of UI and will point users to support
	class PackageLicenseCheckFailedExceptionFilter : IExceptionDisplayFilter
	{
		private readonly ILicensingService _licensingService;

		public PackageLicenseCheckFailedExceptionFilter(ILicensingService licensingService)
		{
			_licensingService = licensingService;
		}


		/// <summary>
		/// Returning null means this filter does not supply display info for the exception; only
		/// PackageLicenseCheckFailedException is handled.
		/// </summary>
		public ExceptionDisplayInfo GetExceptionInfo(Exception ex)
		{
			if (ex is PackageLicenseCheckFailedException)
			{
				// The license name is read when the exception is shown, so the message reflects
				// the license active at that moment.
				var customMessage = string.Format(StringResources.Licensing_CannotOpenStudioPackage, _licensingService.LicenseName);

				var exInfo = new ExceptionDisplayInfo(customMessage, Platform.Interfaces.ExceptionHandling.DisplayMessageType.Error) { ShowExceptionDetails = false};
				return exInfo;
			}
			return null;
		}
	}
}
