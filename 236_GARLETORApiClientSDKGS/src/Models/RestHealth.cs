/*
 * Health report of a service, with status text, component version strings and a message.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class RestHealth
    {

        public string Status { get; set; }

        public RestVersionInfo VersionInfo { get; set; }

        public string Message { get; set; }
    }
}
