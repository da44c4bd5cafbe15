/*
 * Gathers helpers for a Windows Forms desktop. They find the form that owns a window, turn a text
 * such as "Control+S" into a Keys value, and open a file with the application the shell associates
 * with it. When no application is associated, the file is opened through the shell's "openas" verb
 * via ShellExecuteEx. Two layouts of the SHELLEXECUTEINFO structure exist, and the one used
 * depends on whether the OS reports Unicode support.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Garletor.MultiTerm.Desktop.Platform.Services;

    internal static class Util
    {
        /// <summary>
        /// Throws ArgumentException when the window is not a Control. Otherwise it returns whatever
        /// Control.FindForm gives, which may be null for a control not yet placed on a form.
        /// </summary>
        public static Form FindForm(IWin32Window window)
        {
            Control control = window as Control;
            if (control == null)
            {
                throw new ArgumentException("Cannot find form, since specified window is not a control.");
            }
            else
            {
                return control.FindForm();
            }
        }

        /// <summary>
        /// Splits on '+' and ORs each part parsed case-insensitively as a Keys member name. For
        /// example, "control+shift+S" gives Keys.Control | Keys.Shift | Keys.S. Blank parts are
        /// skipped, so an empty string yields Keys.None. Because '+' is the separator, the plus key
        /// itself cannot be written here. Any parse failure is rethrown as a StudioException that
        /// quotes the whole input.
        /// </summary>
        public static Keys ParseKeys(string keysString)
        {
            string[] keys = keysString.Split('+');
            Keys keyCode = Keys.None;
            try
            {
                foreach (string key in keys)
                {
                    if (key.Trim().Length > 0)
                    {
                        keyCode |= (Keys) Enum.Parse(typeof (Keys), key, true);
                    }
                }
            }
            catch (Exception)
            {
                throw new StudioException(keysString + " is an invalid Keys combination.");
            }

            return keyCode;
        }

        /// <summary>
        /// Starts the file through the shell with its own folder as the working directory, so a
        /// document opens in its associated program. A relative name is resolved against the
        /// current directory by FileInfo.
        /// </summary>
        public static void OpenFile(string filename, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(filename);
            info.WorkingDirectory = new FileInfo(filename).Directory.FullName;
            info.Arguments = arguments;
            info.UseShellExecute = true;
            try
            {
                Process.Start(info);
            } catch (Win32Exception ex)
            {
                if (ex.NativeErrorCode == 1155/*Error: No application is associated with the specified file for the given operation*/)
                {
                    // The fallback opens the shell's choose-an-application dialog; the arguments
                    // are not passed to it.
                    OpenFileWith(filename);
                } else
                {
                    // rethrow                    
                    throw;
                }
            }
        }

        public static void OpenFile(string filename)
        {
            OpenFile(filename, "");
        }

        /// <summary>
        /// Asks the shell to show its Open With dialog for the file, with the file's folder as the
        /// working directory. cbSize is set from Marshal.SizeOf so the structure passed matches the
        /// size the shell function reads.
        /// </summary>
        public static void OpenFileWith(string filename)
        {
            if (InteropUtil.SupportsUnicode())
            {
                SHELLEXECUTEINFO_U execInfo = new SHELLEXECUTEINFO_U();
                execInfo.cbSize = Marshal.SizeOf(execInfo);
                execInfo.lpVerb = "openas";
                execInfo.fMask = 0;
                execInfo.nShow = 1; // = SW_SHOW
                execInfo.lpFile = filename;
                execInfo.lpDirectory = new FileInfo(filename).Directory.FullName;
                Shell_U.ShellExecuteEx(execInfo);
            } else
            {                
                SHELLEXECUTEINFO execInfo = new SHELLEXECUTEINFO();
                execInfo.cbSize = Marshal.SizeOf(execInfo);
                execInfo.lpVerb = "openas";
                execInfo.fMask = 0;
                execInfo.nShow = 1; // = SW_SHOW
                execInfo.lpFile = filename;
                execInfo.lpDirectory = new FileInfo(filename).Directory.FullName;
                Shell.ShellExecuteEx(execInfo);
            }
        }

        /// <summary>
        /// Unicode layout of SHELLEXECUTEINFO, with handle fields as IntPtr. Field order must stay
        /// as declared because sequential layout maps it one-to-one onto the native structure.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,
                 CharSet= System.Runtime.InteropServices.CharSet.Unicode
                )]
        private class SHELLEXECUTEINFO_U
        {
            public int cbSize;
            public int fMask;
            public IntPtr hwnd;
            public string lpVerb;
            public string lpFile;
            public string lpParameters;
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            // Optional fields
            public IntPtr lpIDList;
            public string lpClass;
            public IntPtr hkeyClass;
            public int dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        /// <summary>
        /// Layout with CharSet.Auto for the non-Unicode path; here the handle fields are declared
        /// as int.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,
                 CharSet=System.Runtime.InteropServices.CharSet.Auto
                )]
        private class SHELLEXECUTEINFO
        {
            public int cbSize;
            public int fMask;
            public int hwnd;
            public string lpVerb;
            public string lpFile;
            public string lpParameters;
            public string lpDirectory;
            public int nShow;
            public int hInstApp;
            // Optional fields
            public int lpIDList;
            public string lpClass;
            public int hkeyClass;
            public int dwHotKey;
            public int hIcon;
            public int hProcess;
        }

        private static class InteropUtil
        {
            /// <summary>
            /// True only for the NT platform with a major version above 4. Only then is the Unicode
            /// structure and entry point used.
            /// </summary>
            public static bool SupportsUnicode()
            {
                return ((Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major > 4)); // NT Win2k or newer
            }
        }

        // AUTO implementation
        private static class Shell
        {
            public const int SEE_MASK_INVOKEIDLIST = 12;

            [DllImport("shell32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
            public static extern bool ShellExecuteEx([In, Out]Util.SHELLEXECUTEINFO execInfo);
        }

        // Unicode implementation
        private static class Shell_U
        {
            public const int SEE_MASK_INVOKEIDLIST = 12;

            [DllImport("shell32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern bool ShellExecuteEx([In, Out]Util.SHELLEXECUTEINFO_U execInfo);
        }
    }
}
