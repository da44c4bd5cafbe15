using System;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Model
{
    /// <summary>
    /// One license feature installed on the server by an activation, as kept in the features file.
    /// </summary>
    public class ActivatedFeature
    {
        public string AID { get; set; }
        public string ProductKey { get; set; }
        public string ProductName { get; set; }
        public string FeatureName { get; set; }
        public string Version { get; set; }
        public int Quantity { get; set; }
        public int RemainingQuantity { get; set; }
        public int TotalQuantity { get; set; }
        public DateTime ActivationDateTime { get; set; }
        public string LicenseHash { get; set; }

        /// <summary>
        /// Path of the license file that holds the feature's license string.
        /// </summary>
        public string LicenseStorage { get; set; }
    }
}
