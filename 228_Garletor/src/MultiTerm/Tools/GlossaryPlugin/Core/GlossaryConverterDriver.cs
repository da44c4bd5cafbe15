using System;
using System.Diagnostics;
using System.IO;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// Starts the glossary converter, a separate program (installed beside the plug-in's own folder, under the user's
    /// local application data) that turns glossaries (spreadsheets, CSV and text files) into termbases and back, and
    /// merges termbases. Without it the actions that need it stay disabled.
    /// </summary>
    public static class GlossaryConverterDriver
    {
        public const string ConverterFileName = "GlossaryConverter.exe";

        /// <summary>
        /// The folder the converter is installed in.
        /// </summary>
        public static string ConverterFolder => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GARLETOR OpenExchange", "GlossaryConverter");

        /// <summary>
        /// The converter's program; null when it is not installed.
        /// </summary>
        public static string GetGcPath()
        {
            var path = Path.Combine(ConverterFolder, ConverterFileName);
            return File.Exists(path) ? path : null;
        }

        /// <summary>
        /// The converter's version as major and minor figure (31 for 3.1); 0 when it is not installed.
        /// </summary>
        public static int GetGcVersion()
        {
            var path = GetGcPath();
            if (path == null)
            {
                return 0;
            }
            var version = FileVersionInfo.GetVersionInfo(path);
            return version.FileMajorPart * 10 + version.FileMinorPart;
        }

        /// <summary>
        /// Opens the converter's window; nothing happens when it is not installed.
        /// </summary>
        public static void RunConverter()
        {
            var path = GetGcPath();
            if (path == null)
            {
                Logger.Instance.log("Glossary converter not installed");
                return;
            }
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = false });
        }

        /// <summary>
        /// Runs the converter on its command line (the files to convert, with "-s:" naming a settings file) and waits
        /// until it is done; its exit code comes back (-1 when it is not installed).
        /// </summary>
        public static int RunConverter(string arguments)
        {
            var path = GetGcPath();
            if (path == null)
            {
                Logger.Instance.log("Glossary converter not installed: " + arguments);
                return -1;
            }
            Logger.Instance.log("Running glossary converter: " + arguments);
            using (var process = Process.Start(new ProcessStartInfo(path, arguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
