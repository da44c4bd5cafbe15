/*
 * Turns server licensing exceptions into a general licensing message for display, and leaves every
 * other exception to other filters by returning null.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Licensing;
using Garletor.Platform.Interfaces.ExceptionHandling;
using System;

namespace Garletor.TranslationStudio.Common.Licencing
{
  internal class ServerLicensingExceptionHandlingFilter : IExceptionDisplayFilter
  {
    public ExceptionDisplayInfo GetExceptionInfo(Exception ex)
    {
      return !(ex is LicensingException) ? (ExceptionDisplayInfo) null : new ExceptionDisplayInfo(StringResources.ServerLicensingException_General, true);
    }
  }
}
