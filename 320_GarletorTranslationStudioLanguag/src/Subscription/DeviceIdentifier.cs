/*
 * Builds a device instance identifier and a readable device description from an injected device
 * information retriever, and caches each string once it has been built non-empty. The identifier
 * joins the computer SID, the hard-drive serials and the Windows user SID, then removes slashes
 * and backslashes from the result.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    internal class DeviceIdentifier : IDeviceIdentifier
    {
        /// <summary>
        /// Matches runs of one or more forward or back slashes, so "a//b\c" becomes "abc" after
        /// replacement.
        /// </summary>
        private const string NormalizationPattern = @"[/\\]+";

        private string _studioInstanceIdCached;
        private string _deviceDescriptionCached;
        private readonly IDeviceInformationRetriever _deviceInformation;

        public DeviceIdentifier(IDeviceInformationRetriever deviceInformation)
        {
            _deviceInformation = deviceInformation;
        }

        public string GetStudioInstanceId()
        {
            if (string.IsNullOrEmpty(_studioInstanceIdCached))
            {
                var hddSerials = GetHardDriveSerialNumber();

                if (string.IsNullOrEmpty(hddSerials))
                {
                    // if we cannot retrieve serial number for any hard drive, use this fallback
                    hddSerials = _deviceInformation.GetUUID() + _deviceInformation.GetMachineName() + _deviceInformation.GetMacAddresses().FirstOrDefault();
                }

                _studioInstanceIdCached = _deviceInformation.GetComputerSid() + hddSerials + _deviceInformation.GetWindowsUserSid();
            }

            // The normalization runs on every call, including cached ones; this is harmless
            // because a value that has already been stripped has no slashes left.
            _studioInstanceIdCached = Regex.Replace(_studioInstanceIdCached, NormalizationPattern, string.Empty);

            return _studioInstanceIdCached;
        }

        public string GetDeviceDescription()
        {
            if (string.IsNullOrEmpty(_deviceDescriptionCached))
            {
                // The three parts are joined with a comma and a space, e.g. "name, os, region".
                _deviceDescriptionCached = string.Join(", ", _deviceInformation.GetMachineName(), _deviceInformation.GetOsName(), _deviceInformation.GetRegionName());
            }

            return _deviceDescriptionCached;
        }

        /// <summary>
        /// Removes the spaces inside each serial and concatenates the serials with no separator, so
        /// " AB 12" and "CD" give "AB12CD". With no serials the result is empty, which triggers the
        /// fallback.
        /// </summary>
        private string GetHardDriveSerialNumber() => string.Join(string.Empty, _deviceInformation.GetHardDrivesSerialNumber().Select(s => s.Replace(" ", string.Empty)));
    }
}
