using System;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Model
{
    /// <summary>
    /// One activation made on the server, as kept in the activations log.
    /// </summary>
    public class ActivatedLicense
    {
        public string AID { get; set; }
        public string ProductKey { get; set; }
        public string LicenseName { get; set; }
        public string LicenseVersion { get; set; }
        public string LicenseString { get; set; }
        public int ActivatedQuantity { get; set; }
        public int RemainingQuantity { get; set; }
        public int TotalQuantity { get; set; }
        public DateTime ActivationDateTime { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
