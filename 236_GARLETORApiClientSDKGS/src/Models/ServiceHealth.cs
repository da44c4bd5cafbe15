/*
 * Service status and message, together with VersionInfo version details.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class ServiceHealth
    {
        public string Status { get; set; }

        public VersionInfo VersionInfo { get; set; }

        public string Message { get; set; }
    }
}
