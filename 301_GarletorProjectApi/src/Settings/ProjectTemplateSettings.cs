using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// A project template's own settings: where its projects go and, for a template taken from a project server,
    /// the server, the template's id there and the organization it belongs to.
    /// </summary>
    public class ProjectTemplateSettings : SettingsGroup
    {
        public Setting<string> ProjectLocation
        {
            get { return GetSetting<string>("ProjectLocation"); }
        }

        public Setting<bool> IsServerTemplate
        {
            get { return GetSetting<bool>("IsServerTemplate"); }
        }

        public Setting<string> ServerUri
        {
            get { return GetSetting<string>("ServerUri"); }
        }

        public Setting<string> ServerGuid
        {
            get { return GetSetting<string>("ServerGuid"); }
        }

        public Setting<string> OrganizationId
        {
            get { return GetSetting<string>("OrganizationId"); }
        }
    }
}
