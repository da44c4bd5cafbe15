/*
 * Turns a PackageLicenseCheckFailedException, or any subclass of it, into an error message built
 * from a resource string and the current licence name, with exception details hidden.
 * GetExceptionInfo returns null for every other exception. The licensing service is supplied once,
 * through the constructor.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.ExceptionHandling;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Licencing
{
    internal class PackageLicenseCheckFailedExceptionFilter : IExceptionDisplayFilter
    {
        private readonly ILicensingService _licensingService;

        public PackageLicenseCheckFailedExceptionFilter(ILicensingService licensingService)
        {
            _licensingService = licensingService;
        }

        public ExceptionDisplayInfo GetExceptionInfo(Exception ex)
        {
            if (ex is PackageLicenseCheckFailedException)
            {
                var displayMessage = string.Format(StringResources.Licensing_CannotOpenStudioPackage, _licensingService.LicenseName);
                var exceptionInfo = new ExceptionDisplayInfo(displayMessage, DisplayMessageType.Error)
                {
                    ShowExceptionDetails = false
                };

                return exceptionInfo;
            }

            return null;
        }
    }
}
