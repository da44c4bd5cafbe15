using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Principal;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    /// <summary>
    /// Class contains all the methods that are used to get System specific information
    /// </summary>
    public class DeviceIdentification : IDeviceIdentification
    {
        private string _studioInstanceIdCached;
        private string _deviceDescriptionCached;

        /// <summary>
        /// Gets the studio instance identifier.
        /// NB: HardDrive Serial number is not unique in case of VMWare/VirtualPC Images.So UUID, Machine Name and Mac address are added in such scenarios.
        /// Instead of adding the user in the instanceId,the account id is used to calculate the license count per account.
        /// </summary>
        /// <returns></returns>
        public string GetStudioInstanceId()
        {
            // Computed once per instance; an empty result is recomputed on the next call.
            if (string.IsNullOrEmpty(_studioInstanceIdCached))
            {
                string harddriveSerialNumber = GetHardDriveSerialNumber();
                if (string.IsNullOrEmpty(harddriveSerialNumber))
                {
                    // Only used when no drive reports a serial. Any of the three parts may be
                    // empty, so the fallback can still be short.
                    harddriveSerialNumber = GetUUID() + Environment.MachineName + GetMacAddress();
                }

                // Order matters: computer SID, then drive serial or fallback, then user SID.
                // Reordering changes every stored id. Slashes are removed from the joined string.
                _studioInstanceIdCached = (GetComputerSid() + harddriveSerialNumber + GetWindowsUserSid())
                    .Replace("/", string.Empty);
            }

            return _studioInstanceIdCached;
        }

        /// <summary>
        /// Gets the studio device description.
        /// </summary>
        /// <returns></returns>
        public string GetDeviceDescription()
        {
            if (string.IsNullOrEmpty(_deviceDescriptionCached))
            {
                var queryTemplateParameters = new List<string>
                {
                    Environment.MachineName,
                    string.Empty,
                    RegionInfo.CurrentRegion.DisplayName
                };
                string caption = String.Empty;

                using (var operatingSystemClass = new ManagementClass("Win32_OperatingSystem"))
                {
                    using (var operatingSystemObjects = operatingSystemClass.GetInstances())
                    {
                        foreach (var rawOperatingSystem in operatingSystemObjects)
                        {
                            // Captions of all instances are concatenated; a null Caption throws
                            // here.
                            caption += rawOperatingSystem.Properties["Caption"].Value.ToString().Trim();
                            rawOperatingSystem.Dispose();
                        }
                    }
                }

                // Falls back to the .NET OS version string when WMI gives no caption, e.g. "PC1,
                // Microsoft Windows 10 Pro, Germany".
                queryTemplateParameters[1] = !String.IsNullOrEmpty(caption) ? caption : Environment.OSVersion.ToString();
                _deviceDescriptionCached = string.Join(", ", queryTemplateParameters);
            }
            return _deviceDescriptionCached;
        }

        /// <summary>
        /// Gets unique system specific Computer Security Identifier without the reference implementation.
        /// </summary>
        /// <returns></returns>
        public string GetComputerSid()
        {
            // Uses the local machine provider; the domain part of the first child's SID is taken
            // as the machine SID.
            var entry = new DirectoryEntry("WinNT://" + Environment.MachineName + ",Computer");

            return new SecurityIdentifier(
                (byte[]) entry.Children.Cast<DirectoryEntry>().First().InvokeGet("objectSID"), 0)
                    .AccountDomainSid.Value;
        }

        /// <summary>
        /// Gets the serial number of the hard drive.
        /// </summary>
        /// <returns></returns>
        public string GetHardDriveSerialNumber()
        {
            string serialNumber = string.Empty;

            using (var driveClass = new ManagementClass("Win32_DiskDrive"))
            {
                using (var driveObjects = driveClass.GetInstances())
                {
                    foreach (var driveObject in driveObjects)
                    {
                        // A null serial appends nothing, and serials of all drives are
                        // concatenated in WMI enumeration order, so adding or removing a drive
                        // changes the id.
                        serialNumber += driveObject.Properties["SerialNumber"].Value?.ToString().Trim();
                        driveObject.Dispose();
                    }
                }
            }

            return serialNumber;
        }

        /// <summary>
        /// Gets the UUID associated with this system.
        /// </summary>
        /// <returns></returns>
        public string GetUUID()
        {
            string uId = string.Empty;

            using (var systemProductClass = new ManagementClass("Win32_ComputerSystemProduct"))
            {
                using (var instanceCollection = systemProductClass.GetInstances())
                {
                    var instanceCollectionEnumerator = instanceCollection.GetEnumerator();
                    // Stops at the first instance with a non-empty UUID; returns empty if there
                    // are no instances.
                    while (string.IsNullOrEmpty(uId) && instanceCollectionEnumerator.MoveNext())
                    {
                        using (var operatingSystemObject = instanceCollectionEnumerator.Current)
                        {
                            uId = operatingSystemObject.Properties["UUID"].Value.ToString().Trim();
                        }
                    }

                    instanceCollectionEnumerator.Dispose();
                }
            }

            return uId;
        }

        /// <summary>
        /// Gets the user specific SID from the current Widows Identity.
        /// </summary>
        /// <returns></returns>
        public string GetWindowsUserSid()
        {
            return WindowsIdentity.GetCurrent().User.Value;
        }

        /// <summary>
        /// Gets the mac address information for a single network.
        /// </summary>
        /// <returns></returns>
        public string GetMacAddress()
        {
            string macAddress = string.Empty;
            var networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var networkInterface in networkInterfaces)
            {
                // Takes the first interface that is up, so the result depends on enumeration order
                // and current network state; empty if none is up.
                if (networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    macAddress = networkInterface.GetPhysicalAddress().ToString();
                    break;
                }
            }
            return macAddress;
        }
    }
}
