/*
 * Plain data record for one licensed feature; LicensedFeatureViewModel wraps an instance and
 * forwards most properties to it, though it keeps its own LicenseHash and LicenseVersion.
 */
using System;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Model
{
    public class LicensedFeature
    {
        public string AID { get; set; }
        public string ProductKey { get; set; }
        public string FeatureName { get; set; }
        public int Quantity { get; set; }
        public int RemainingQuantity { get; set; }
        public int TotalQuantity { get; set; }
        public DateTime ActivatedDateTime { get; set; }
        public string ProductName { get; set; }
        public string LicenseHash { get; set; }
        public string LicenseVersion { get; set; }
    }
}
