/*
 * Handles an exception given a logger, a telemetry id and an error code.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Utils
{
    internal interface IExceptionHandler
    {
        void Handle(Exception exc, ILogger log, string telemetryId, string errorCode);
    }
}
