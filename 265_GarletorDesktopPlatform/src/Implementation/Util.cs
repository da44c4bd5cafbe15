/*
 * Opens a file with the shell's associated program. When no program is associated with it, the
 * Windows Open With dialog is shown for that file instead.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;

namespace Garletor.Desktop.Platform.Implementation
{
    [ExcludeFromCodeCoverage]
    internal static class Util
    {
        private const int NoApplicationAssociatedError = 1155;

        public static void OpenFile(string filename, string arguments = "")
        {
            // The program starts in the file's own folder, and UseShellExecute lets the shell pick
            // the program from the file's association.
            var startInfo = new ProcessStartInfo(filename)
            {
                WorkingDirectory = new FileInfo(filename).Directory.FullName,
                Arguments = arguments,
                UseShellExecute = true
            };

            try
            {
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // Only the missing-association error is handled here; any other Win32 failure is
                // rethrown unchanged.
                if (e.NativeErrorCode == NoApplicationAssociatedError)
                {
                    var info = new WindowsApi.SHELLEXECUTEINFO_U();
                    info.cbSize = Marshal.SizeOf(info);
                    // The openas verb asks the shell to let the user choose a program, and the
                    // given arguments are not passed on.
                    info.lpVerb = "openas";
                    info.fMask = 0;
                    info.nShow = 1;
                    info.lpFile = filename;
                    info.lpDirectory = new FileInfo(filename).Directory.FullName;

                    WindowsApi.ShellExecuteEx(info);
                    return;
                }

                throw;
            }
        }
    }
}
