/*
 * A synchronization package held as a string, with an optional manifest timestamp and the project
 * validity.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class SynchronizationPackageDownloadInfo
    {
        public string SynchronizationPackage { get; set; }

        public DateTime? PackageManifestTimeStamp { get; set; }

        public ServerProjectValidity Validity { get; set; }
    }
}
