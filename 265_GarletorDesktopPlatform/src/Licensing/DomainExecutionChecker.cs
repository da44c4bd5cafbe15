using System;
using System.Management;
using System.Runtime.InteropServices;
using Garletor.Desktop.Platform.Services.Licensing;

namespace Garletor.Desktop.Platform.Licensing
{
    public class DomainExecutionChecker : IDomainExecutionChecker
    {
        /// <summary>
        /// The state is static, so the result and the throttle are shared by all instances in the
        /// process.
        /// </summary>
        private static bool _hasDcLicenceCheckFailed = false;
        private static DateTime _timeDcLicenceLastChecked;

        [DllImport("Netapi32.dll", EntryPoint = "NetApiBufferFree")]
        private static extern NetApiStatus NetApiBufferFree(IntPtr Buffer);
        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "NetGetDCName")]
        private static extern NetApiStatus NetGetDCName(string serverName, string domainName, out IntPtr buffer);

        private static string GetDCName()
        {
            IntPtr ptrName = IntPtr.Zero;
            string dcName = null;

            try
            {
                // Both names are null, so the query asks for the primary domain controller of the
                // local computer's domain.
                NetApiStatus status = NetGetDCName(null, null, out ptrName);
                if (NetApiStatus.Success == status)
                    dcName = Marshal.PtrToStringAuto(ptrName);
            }
            finally
            {
                // The buffer is freed even when the call fails. In that case ptrName may still be
                // IntPtr.Zero.
                NetApiBufferFree(ptrName);
            }
            return dcName;
        }

        /// <summary>
        /// This is true if any Win32_ComputerSystem instance reports membership in a domain.
        /// </summary>
        private static bool IsPartOfDomain()
        {
            SelectQuery selectQuery = new SelectQuery("Win32_ComputerSystem");
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(selectQuery))
            {
                foreach (ManagementObject item in searcher.Get())
                {
                    if ((bool)item["partofdomain"] == true)
                        return true;
                }
            }
            return false;
        }

        public bool HasLicenceCheckFailed(bool domainExecutionAllowed)
        {
            try
            {
                // Once set, a failure sticks until ResetLicenseCheck is called.
                if (_hasDcLicenceCheckFailed)
                    return _hasDcLicenceCheckFailed;

                // Checks run at most once every 60 seconds. Within that window the cached result
                // is returned. The default DateTime makes the first call always check.
                if ((DateTime.Now - _timeDcLicenceLastChecked).TotalSeconds < 60)
                    return _hasDcLicenceCheckFailed;

                if (!domainExecutionAllowed)
                {
                    // Domain membership is checked first, and the domain controller lookup is the
                    // fallback. Either one marks the check as failed.
                    if (IsPartOfDomain())
                        _hasDcLicenceCheckFailed = true;
                    else if (GetDCName() != null)
                        _hasDcLicenceCheckFailed = true;
                }
            }
            catch
            {
                // Any exception during the checks reports "not failed" for this call.
                return false;
            }
            finally
            {
                // This runs on every path, including the early returns, so the 60-second window
                // restarts on each call.
                _timeDcLicenceLastChecked = DateTime.Now;
            }
            return _hasDcLicenceCheckFailed;
        }

        public void ResetLicenseCheck()
        {
            _hasDcLicenceCheckFailed = false;
            // Resetting the timestamp to the default value forces the next call to run the checks
            // again.
            _timeDcLicenceLastChecked = new DateTime();
        }
    }
}
