using System.ComponentModel;

namespace Garletor.Tools.Msi
{
    /// <summary>
    /// Provides common utility methods for interacting with the Windows installer.
    /// </summary>
    public static class Utility
    {
        private const string REPORT_UNKNOWN_ERROR = "Cannot determine MSI error.";

        /// <summary>
        /// Throws a <see cref="MSIException"/> if <paramref name="win32Error"/> is a non-zero error code.
        /// </summary>
        /// <param name="win32Error">The Win32 status code (e.g., from a P/Invoke call).</param>
        /// <exception cref="MSIException">The specified <paramref name="win32Error"/> did not indicate success.
        /// </exception>
        public static void TranslateError(int win32Error)
        {
            // Zero is the only success value; every non-zero status, including informational ones,
            // throws.
            if (win32Error != 0)
            {
                throw new MSIException(win32Error);
            }
        }

        /// <summary>
        /// Throws a <see cref="MSIException"/> if <paramref name="win32Error"/> is a non-zero error code.
        /// </summary>
        /// <param name="win32Error">The Win32 status code (e.g., from a P/Invoke call).</param>
        /// <exception cref="MSIException">The specified <paramref name="win32Error"/> did not indicate success.
        /// </exception>
        public static void TranslateErrorRecord(int win32Error)
        {
            if (win32Error != 0)
            {
                // The installer's own last-error record is preferred; the generic Win32 text with
                // the raw code is used only when no record exists.
                var message = GetLastErrorString() ??
                    $"Return value {win32Error}. {new Win32Exception(win32Error).Message}";
                throw new MSIException(win32Error, message);
            }
        }

        /// <summary>
        /// Returns null when the installer holds no error record, so callers must handle a missing
        /// record.
        /// </summary>
        internal static MSIRecord GetLastErrorRecord()
        {
            var result = API.GetLastErrorRecord();
            if (result != null)
            {
                return new MSIRecord(result);
            }
            else
            {
                return null;
            }
        }

        internal static string GetLastErrorString()
        {
            try
            {
                // The record is disposed even if Format throws.
                using (var record = GetLastErrorRecord())
                {
                    return record?.Format();
                }
            }
            catch
            {
                // Any failure while reading or formatting the record yields this fixed text
                // instead of a null, so in that case TranslateErrorRecord reports it rather than
                // the Win32 text.
                return REPORT_UNKNOWN_ERROR;
            }
        }
    }
}
