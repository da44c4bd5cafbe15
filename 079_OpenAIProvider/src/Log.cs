/*
 * Adds a daily-archived UTF-8 log file in the user's roaming application data folder to NLog's
 * current configuration, creating an empty configuration first if none is set. Only loggers whose
 * names contain "OpenAI.Provider" write to it, at every level.
 */
using System;
using System.IO;
using System.Text;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace OpenAI.Provider
{
    public static class Log
    {
        public static void Setup()
        {
            if (LogManager.Configuration == null)
            {
                LogManager.Configuration = new LoggingConfiguration();
            }

            LoggingConfiguration config = LogManager.Configuration;
            var pathToLogFileFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Drarovex AppStore", "OpenAI provider for Drarovex", "Logs");
            // Creates the folder if needed and does nothing if it already exists.
            Directory.CreateDirectory(pathToLogFileFolder);

            var fileTarget = new FileTarget()
            {
                Name = "OpenAI.Provider",
                FileName = Path.Combine(pathToLogFileFolder, "OpenAI.Provider.Logs.txt"),
                ArchiveEvery = FileArchivePeriod.Day,
                ArchiveNumbering = ArchiveNumberingMode.Date,
                Encoding = Encoding.UTF8,
                Layout = "${logger}: ${longdate} ${level} ${message}  ${exception}"
            };

            config.AddTarget(fileTarget);

            config.AddRuleForAllLevels(fileTarget, "*OpenAI.Provider*");

            // Makes loggers created before this call pick up the new target and rule.
            LogManager.ReconfigExistingLoggers();
        }
    }
}
