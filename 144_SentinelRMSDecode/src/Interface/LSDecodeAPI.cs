/*
 * Declares platform-invoke bindings to native license decode functions, plus a helper that reports
 * the native library's file version. VLScgInitialize writes an int handle through ref. The decode,
 * reset and error-message calls take that handle by value, and VLScgCleanup takes it by ref again.
 * VLScgReset and VLScgDecodeLicenseExt each bind one native entry point three times, with the
 * CodeT, CodeT823 and CodeT830 structures. The caller must choose the overload whose layout
 * matches the loaded library.
 */
#region

using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using SentinelRMSDecode.Structs;

#endregion

namespace SentinelRMSDecode.Interface
{
    /// <summary>
    ///     This class is used to interface with the lsdcod32.dll
    /// </summary>
    public class LSDecodeAPI
    {
        #region Instance_Variables

        /// <summary>
        /// Only GetLibVersion reads this constant. The DllImport attributes spell the library name
        /// as their own literals, so changing this value changes the version lookup alone.
        /// </summary>
        private const string LibraryName = "lsdcod32.dll";

        #endregion //Instance_Variables

        #region Interface_Functions

        /// <summary>
        /// Unlike every other binding here, this one loads from WrapDotNet.dll. It also passes
        /// lic_string_length by value, so the native side cannot report a length back. With
        /// CharSet.Ansi, strings are marshalled as narrow ANSI text, and the StringBuilder is
        /// marshalled as a buffer the native side can fill.
        /// </summary>
        [DllImport("WrapDotNet.dll", EntryPoint = "VLScgDecodeLicenseB", CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseB(int iHandle, string AnyLicenseString, StringBuilder lic_string,
            int lic_string_length, ref CodeT codep);

        /// <summary>
        /// The handle is passed by reference so that the native side can write the new handle into
        /// the caller's variable.
        /// </summary>
        [DllImport("lsdcod32.dll", EntryPoint = "VLScgInitialize", CharSet = CharSet.Ansi)]
        public static extern uint VLScgInitialize(ref int iHandle);

        /// <summary>
        /// Passing codep by ref lets the native side read and write the caller's structure in
        /// place.
        /// </summary>
        [DllImport("lsdcod32.dll", EntryPoint = "VLScgReset", CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref CodeT codep);

        [DllImport("lsdcod32.dll", EntryPoint = "VLScgReset", CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref CodeT823 codep);

        [DllImport("lsdcod32.dll", EntryPoint = "VLScgReset", CharSet = CharSet.Ansi)]
        public static extern uint VLScgReset(int iHandle, ref CodeT830 codep);

        [DllImport("lsdcod32.dll", EntryPoint = "VLScgCleanup", CharSet = CharSet.Ansi)]
        public static extern uint VLScgCleanup(ref int iHandle);

        /// <summary>
        /// Here lic_string_length is passed by ref, so the native side can both read the caller's
        /// value and write a new one back. The StringBuilder's capacity must be large enough for
        /// whatever the native side writes.
        /// </summary>
        [DllImport("lsdcod32.dll", EntryPoint = "VLScgDecodeLicenseExt", CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, string AnyLicenseString, StringBuilder lic_string,
            ref int lic_string_length, ref CodeT codep);

        [DllImport("lsdcod32.dll", EntryPoint = "VLScgDecodeLicenseExt", CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, string AnyLicenseString, StringBuilder lic_string,
            ref int lic_string_length, ref CodeT823 codep);

        [DllImport("lsdcod32.dll", EntryPoint = "VLScgDecodeLicenseExt", CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseExt(int iHandle, string AnyLicenseString, StringBuilder lic_string,
            ref int lic_string_length, ref CodeT830 codep);

        /// <summary>
        /// The size argument is passed by value, so the StringBuilder should be created with at
        /// least that capacity before the call.
        /// </summary>
        [DllImport("lsdcod32.dll", EntryPoint = "VLScgGetErrorMessage", CharSet = CharSet.Ansi)]
        public static extern uint VLScgGetErrorMessage(int iHandle, StringBuilder MsgBuffer, int size);

        /// <summary>
        /// Unlike the calls above, this one takes no handle, and each string is paired with an
        /// explicit length argument.
        /// </summary>
        [DllImport("lsdcod32.dll", EntryPoint = "VLScgDecodeLicenseRevocationTicket", CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseRevocationTicket(string license_revocation_ticket_buffer,
            int license_revocation_ticket_buffer_size, string secret_key, int secret_key_length, ref VLSrevocationTicketInfoT revocation_ticket);

        /// <summary>
        /// The newer ticket is passed as a byte array with a uint size. The results come back
        /// through the two ref structures and the ref uint size.
        /// </summary>
        [DllImport("lsdcod32.dll", EntryPoint = "VLScgDecodeLicenseRevocationTicketExt", CharSet = CharSet.Ansi)]
        public static extern uint VLScgDecodeLicenseRevocationTicketExt(string license_revocation_ticket_buffer_old,
            int license_revocation_ticket_buffer_old_size, byte[] revocation_ticket_buffer, uint revocation_ticket_buffer_size, string secret_key,
            int secret_key_length, ref VLSrevocationTicketInfoT license_revocation_ticket_old,
            ref VRT_REVOKE_TICKET_INFO revocation_ticket, ref uint pulRevocation_ticket_size, ref uint unused);

        #endregion //Interface_Functions

        #region Helper_Functions

        /// <summary>
        /// Uses the path of the library already loaded in this process, or otherwise the copy in
        /// the application directory, rather than the current working directory.
        /// </summary>
        public static FileVersionInfo GetLibVersion()
        {
            // This application-directory path is the fallback, used when no loaded module has a
            // matching name.
            var libraryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LibraryName);
            using (var process = Process.GetCurrentProcess())
            {
                // Process.Modules lists the modules loaded into this process. The name match
                // ignores case, and the first match ends the search.
                foreach (ProcessModule module in process.Modules)
                {
                    if (string.Equals(module.ModuleName, LibraryName, StringComparison.OrdinalIgnoreCase))
                    {
                        libraryPath = module.FileName;
                        break;
                    }
                }
            }
            // FileVersionInfo.GetVersionInfo throws FileNotFoundException when the path does not
            // exist. That happens when the library is neither loaded nor present in the
            // application directory.
            var versionInfo = FileVersionInfo.GetVersionInfo(libraryPath);
            return versionInfo;
        }

        #endregion //Helper_Functions
    }
}
