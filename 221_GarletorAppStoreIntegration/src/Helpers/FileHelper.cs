using System.Runtime.InteropServices;

namespace Garletor.AppStoreIntegration.Helpers
{
    public static class FileHelper
    {
        public static void OpenFileLocation(this string filePath)
        {
            var isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            if (isWindows is false)
            {
                return;
            }

            System.Diagnostics.Process.Start("explorer", "/select,\"" + filePath + "\"");
        }

        /// <summary>
        /// Opens the folder that holds <paramref name="filePath"/> (or the folder itself) through the program's process
        /// starter, in the system's file manager.
        /// </summary>
        public static void OpenFileLocation(this string filePath, Garletor.Desktop.Platform.Services.IProcessStarter processStarter)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            var folder = System.IO.Directory.Exists(filePath) ? filePath : System.IO.Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(folder))
            {
                processStarter.Start(folder);
            }
        }
    }
}
