using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Implementation.Server
{
    /// <summary>
    /// Where a project is published: the settings group a project server sends with the project.
    /// </summary>
    public class PublishProjectOperationSettings : SettingsGroup
    {
        public Setting<string> OrganizationPath
        {
            get { return GetSetting<string>("OrganizationPath"); }
        }
    }
}
