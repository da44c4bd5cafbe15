/*
 * Writes a handled exception and process state to the log as one step in a chain of handlers for
 * ExceptionHandlingRequest. Handle logs the exception at Critical level under a dedicated
 * category, then passes the request on through base.Handle. A Win32 exception also gets its error
 * codes, the user process handle quota from the registry and resource details of all processes.
 * Any other exception gets resource details of the current process only, formatted by
 * ProcessResourcesFormatter.
 */
using System;
using System.ComponentModel;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Microsoft.Win32;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.OS;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using ILoggerFactory = Microsoft.Extensions.Logging.ILoggerFactory;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;

namespace Garletor.Desktop.Platform.Implementation.Services.ExceptionHandling
{
    internal class LoggingExceptionHandler : Handler<ExceptionHandlingRequest>
    {
        private readonly ILogger _unhandledExceptionLogger;
        private readonly ILogger<LoggingExceptionHandler> _logger;
        private readonly IProcessProvider _processProvider;
        private readonly ILoggerFactory _loggerFactory;

        public LoggingExceptionHandler(IProcessProvider processProvider, ILogger<LoggingExceptionHandler> logger, ILoggerFactory loggerFactory)
        {
            _processProvider = processProvider;
            _loggerFactory = loggerFactory;
            _logger = logger;

            // A separate logger category, so unhandled-exception entries can be filtered apart
            // from this class's own warnings.
            _unhandledExceptionLogger = _loggerFactory.CreateLogger("Garletor.Desktop.Platform.UnhandledException");
        }

        public override void Handle(ExceptionHandlingRequest handlingRequest)
        {
            try
            {
                // The null-conditional reads pass nulls on for a null request, and any exception
                // thrown while logging is swallowed below.
                LogException(handlingRequest?.Exception, handlingRequest?.DedicatedMessage);
            }
            catch
            {
                // Ignore errors here as there is nothing we can do and we don't want to get in an error loop.
            }

            base.Handle(handlingRequest);
        }

        private void LogException(Exception ex, string exceptionDialogMessage)
        {
            // Created on each call and used only by whichever branch below formats process
            // resources.
            var formatter = new ProcessResourcesFormatter(_loggerFactory.CreateLogger<ProcessResourcesFormatter>());

            _unhandledExceptionLogger.LogCritical(ex, exceptionDialogMessage);

            if (ex is Win32Exception win32Exception)
            {
                _unhandledExceptionLogger.LogInformation("WIN32_ERRORCODE={0}#WIN32_NATIVEERRORCODE={1}", win32Exception.ErrorCode,
                    win32Exception.NativeErrorCode);

                _unhandledExceptionLogger.LogInformation("USERPROCESSHANDLEQUOTA={0}", GetUserProcessHandleQuota());

                // Enumerating and formatting every process is skipped unless Information is
                // enabled for this category. A failure there is logged as a warning without
                // stopping the handler.
                if (_unhandledExceptionLogger.IsEnabled(LogLevel.Information))
                {
                    try
                    {
                        var processes = _processProvider.GetAllProcesses();
                        var processListString = formatter.FormatResourcesFor(processes, exceptionDialogMessage);
                        _unhandledExceptionLogger.LogInformation(processListString);
                    }
                    catch (Exception exception)
                    {
                        _logger.LogWarning(exception, "Unable to log all process info");
                    }
                }
            }
            else
            {
                if (_unhandledExceptionLogger.IsEnabled(LogLevel.Information))
                {
                    try
                    {
                        var currentProcess = _processProvider.GetCurrentProcess();
                        var currentProcessString = formatter.FormatResourcesFor(currentProcess, exceptionDialogMessage);
                        _unhandledExceptionLogger.LogInformation(currentProcessString);
                    }
                    catch (Exception exception)
                    {
                        _logger.LogWarning(exception, "Unable to log current process info");
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when the key is missing, when the value is absent (unboxing null to int throws
        /// and is caught) or when the value is not an int, so a logged quota of 0 means it could
        /// not be read.
        /// </summary>
        private int GetUserProcessHandleQuota()
        {
            try
            {
                using (var windowsKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows"))
                {
                    if (windowsKey != null)
                    {
                        return (int)windowsKey.GetValue("USERProcessHandleQuota");
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.LogWarning(exception, "GetUserProcessHandleQuota: Failed to access registry");
            }

            return 0;
        }
    }
}
