/*
 * Plain data holder for an activation code, seat count, license model and product name.
 */
namespace Garletor.Common.Licensing.NetworkLicenseServer.Model
{
    public class License
    {
        public string ActivationCode { get; set; }
        public int NoOfSeats { get; set; }
        public string LicenseModel { get; set; }
        public string ProductName { get; set; }
    }
}
