/*
 * Gathers values that identify this Windows machine and its current user: machine name, computer
 * SID, fixed-disk serial numbers, one MAC address, OS caption, region name, hardware UUID and user
 * SID. Each method reads its source directly on every call, with no shared state and no required
 * call order. The WMI-based methods query a class through System.Management and dispose each
 * returned object as they go.
 */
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
    internal class DeviceInformationRetriever : IDeviceInformationRetriever
    {
        public string GetComputerSid()
        {
            // Reads the objectSID bytes of the first child of the WinNT computer entry and parses
            // them from offset 0; First() throws if the entry has no children.
            SecurityIdentifier sidObj = new SecurityIdentifier((byte[])(new DirectoryEntry("WinNT://" + Environment.MachineName + ",Computer").Children.Cast<DirectoryEntry>().First()).InvokeGet("objectSID"), 0);
            // Returns only the account-domain part of that SID, dropping its final relative
            // identifier, so the result identifies the machine rather than the child account.
            return sidObj.AccountDomainSid.Value;

        }

        public string GetMachineName()
        {
            return Environment.MachineName;
        }

        public List<string> GetHardDrivesSerialNumber()
        {
            List<string> serialNumberList = new List<string>();
            using (ManagementClass managementClass = new ManagementClass("Win32_DiskDrive"))
            {
                using (ManagementObjectCollection managementObjects = managementClass.GetInstances())
                {
                    foreach (ManagementObject managementObj in managementObjects)
                    {
                        // Both properties are cast straight to string, so a missing value comes
                        // through as null rather than failing.
                        string serialNumber = (string)managementObj.Properties["SerialNumber"].Value;
                        string interfaceType = (string)managementObj.Properties["InterfaceType"].Value;

                        //if the interfaceType is USB then skip the serial number, as the USB can be added/removed at various times
                        if (serialNumber != null && !string.IsNullOrEmpty(serialNumber) && interfaceType != null && string.Compare(interfaceType, "usb", true) != 0)
                        {
                            // A disk is kept only if its serial is non-empty and its interface
                            // type is present and not "usb" in any letter case, so a disk with no
                            // reported interface type is dropped as well.
                            serialNumberList.Add(serialNumber);
                        }
                        // Each WMI object is disposed inside the loop, while the using blocks
                        // dispose the class and the collection.
                        managementObj.Dispose();
                    }
                }
            }
            return serialNumberList;
        }

        public List<string> GetMacAddresses()
        {
            List<string> macAddresses = new List<string>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus == OperationalStatus.Up)
                {
                    // The address is formatted as hex digits with no separators.
                    macAddresses.Add(nic.GetPhysicalAddress().ToString());
                    // The loop stops at the first interface that is up, so the list holds at most
                    // one address and is empty when no interface is up.
                    break;
                }
            }
            return macAddresses;
        }

        public string GetOsName()
        {
            string computerInfo = string.Empty;
            using (ManagementClass managementClass = new ManagementClass("Win32_OperatingSystem"))
            {
                using (ManagementObjectCollection managementObjects = managementClass.GetInstances())
                {
                    foreach (ManagementObject managementObj in managementObjects)
                    {
                        // Captions of all instances are trimmed and joined with no separator; a
                        // null Caption would throw here.
                        computerInfo = computerInfo + managementObj.Properties["Caption"].Value.ToString().Trim();
                        managementObj.Dispose();
                    }
                }
            }
            if (string.IsNullOrEmpty(computerInfo))
            {
                // Falls back to the runtime's OS version string when WMI returned no caption.
                return Environment.OSVersion.ToString();
            }
            return computerInfo;
        }

        public string GetRegionName()
        {
            return RegionInfo.CurrentRegion.DisplayName;
        }

        public string GetUUID()
        {
            string computerInfo = string.Empty;
            using (ManagementClass managementClass = new ManagementClass("Win32_ComputerSystemProduct"))
            {
                using (ManagementObjectCollection managementObjects = managementClass.GetInstances())
                {
                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjects.GetEnumerator();
                    // Stops at the first instance with a non-empty UUID; a null UUID becomes null
                    // through ?. and the loop goes on, so the method may return null or empty.
                    while (string.IsNullOrEmpty(computerInfo) && enumerator.MoveNext())
                    {
                        using (ManagementBaseObject managementObj = enumerator.Current)
                        {
                            computerInfo = managementObj.Properties["UUID"].Value?.ToString().Trim();
                        }
                    }
                    enumerator.Dispose();
                }
            }
            return computerInfo;
        }

        public string GetWindowsUserSid()
        {
            return WindowsIdentity.GetCurrent().User.Value;
        }
    }
}
