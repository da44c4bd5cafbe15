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
    }
}
