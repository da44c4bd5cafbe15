/*
 * Sets up log4net logging for the application. The appender writes one rolling Unicode log file
 * per process under the local user app-data folder. LoggerFactory configures log4net from XML on
 * its first GetLogger call and returns a named Log wrapper each time. LoggerFactoryAdapter exposes
 * that static factory through the ILoggerFactory interface.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Globalization;

using log4net;
using log4net.Util;
using log4net.Core;
using log4net.Config;
using log4net.Layout;
using log4net.Appender;
using System.Windows.Forms;
using Garletor.Versioning;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    /// <summary>
    /// A custom appender that logs files into the application's LOCALAPPDATA folder (typically in "Local Settings\Application Data\").
    /// </summary>
    class LocalUserAppDataFileAppender : RollingFileAppender
    {
        public static string LogFilePath
        {
            get
            {
                // The file name is the product name plus the current process id, for example
                // "<ProductName>_4312.log" for process 4312, so concurrent instances never write
                // to the same file.
                return System.IO.Path.Combine(
                    VersionedPaths.LocalUserAppDataPath,
                    string.Format(  CultureInfo.InvariantCulture, 
                                    "{0}_{1}.log",
                                    Application.ProductName,
                                    Process.GetCurrentProcess().Id));
            }
        }

        public LocalUserAppDataFileAppender()
            : base()
        {
            Name = "RollingFile";
            // With appending off, a log file left over from an earlier process with the same id is
            // overwritten rather than extended.
            AppendToFile = false;
            Encoding = System.Text.Encoding.Unicode;
            File = LogFilePath;
            // The file rolls at 8MB and keeps at most 5 backups, so each process holds about 48MB
            // of log at most.
            MaximumFileSize = @"8MB";
            MaxSizeRollBackups = 5;
            // Each line gives level, timestamp, logger name and message.
            Layout = new PatternLayout("%p [%d] %c - %m%n");
        }

        protected override void OpenFile(string fileName, bool append)
        {
            base.OpenFile(fileName, append);
        }
    }

    class LoggerFactory
    {
        public static bool LoggerInitialized
        {
            get;
            private set;
        }


        /// <summary>
        /// Creates or retrieves the specified log.
        /// </summary>
        /// <param name="name">the name of the log</param>
        /// <returns>A reference to the log associated with the name</returns>
        public static Garletor.MultiTerm.Desktop.Platform.Services.ILog GetLogger(String name)
        {
            // Only the first call runs the XML configuration; every call still builds a new Log
            // rather than reusing one.
            if (!LoggerInitialized)
            {
                XmlConfigurator.Configure();
                LoggerInitialized = true;
            }

            return new Log(name);
        }
    }

    public class LoggerFactoryAdapter : ILoggerFactory
    {
        public Garletor.MultiTerm.Desktop.Platform.Services.ILog GetLogger(String name)
        {
            return LoggerFactory.GetLogger(name);
        }
    }
}
