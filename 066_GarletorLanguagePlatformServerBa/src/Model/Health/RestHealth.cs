/*
 * Property bags describing a health report: a status string plus a version string for each listed
 * component.
 */
namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Model.Health
{
    public class RestHealth
    {
        public string Status { get; set; }

        /// <summary>
        /// Nested object; stays null unless assigned.
        /// </summary>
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
