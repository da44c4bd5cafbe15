using System;
using Microsoft.Win32;

namespace Garletor.Common.Licensing.Provider.Core
{
    public static class OSVersion
    {
        /// <summary>
        /// True on a Windows server where Terminal Services (Remote Desktop Session Host) serves
        /// applications to several users, where a license server cannot be configured.
        /// </summary>
        public static bool isTerminalServicesInstalled()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }

            using (var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Terminal Server"))
            {
                return key?.GetValue("TSAppCompat") is int appCompat && appCompat != 0;
            }
        }
    }
}
