/*
 * Turns any server-side LicensingException into one general localized message and returns null for
 * every other exception type.
 */
using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Licensing;
using Garletor.Platform.Interfaces.ExceptionHandling;

namespace Garletor.TranslationStudio.Common.Licensing
{
	class ServerLicensingExceptionHandlingFilter : IExceptionDisplayFilter
	{
		public ExceptionDisplayInfo GetExceptionInfo(Exception ex)
		{
			if (!(ex is LicensingException))
				return null;

			// The exception's own message is not shown; every licensing exception gets the same
			// text.
			return new ExceptionDisplayInfo(StringResources.ServerLicensingException_General, true);
		}
	}
}
