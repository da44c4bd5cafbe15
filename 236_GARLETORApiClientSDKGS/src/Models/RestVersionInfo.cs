/*
 * Version strings for the master component and for the project server, TM service, management
 * service and MultiTerm server.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class RestVersionInfo
    {
        public string Master { get; set; }

        public string ProjectServer { get; set; }

        public string TmService { get; set; }

        public string ManagementService { get; set; }

        public string MultiTermServer { get; set; }
    }
}
