/*
 * Opens the log file of the local user appender, first creating its folder and an empty file when
 * the file is missing.
 */
using System.IO;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Logging;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    class ViewLogFileAction : AbstractAction
    {
        public override void Execute()
        {
            var filePath = LocalUserAppDataFileAppender.LogFilePath;
            if (!File.Exists(filePath))
            {
                if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                var stream = File.Create(filePath);
                // The handle from File.Create is closed at once so the file is not held open while
                // it is opened.
                stream.Close();
            }
            
            Util.OpenFile(filePath, "");
        }
    }
}
