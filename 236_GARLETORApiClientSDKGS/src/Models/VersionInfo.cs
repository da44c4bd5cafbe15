/*
 * Version strings for the product and for its project, TM and MultiTerm servers.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class VersionInfo
    {
        public string ProductVersion { get; set; }

        public string ProjectServer { get; set; }

        public string TmService { get; set; }

        public string MultiTermServer { get; set; }
    }
}
