/*
 * Plain data shapes for the JSON that the server health endpoint returns: an overall status string
 * and a version string for each back-end service.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Communication.Model
{
    public class RestHealth
    {
        public string Status { get; set; }
        public RestVersionInfo VersionInfo { get; set; }
    }

    public class RestVersionInfo
    {
        public string Master { get; set; }
        public string ProjectServer { get; set; }
        public string TmService { get; set; }
        public string ManagementService { get; set; }
        public string MultiTermServer { get; set; }
    }
}
