using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Implementation.Server
{
    /// <summary>
    /// The planning of a project (or of the projects a template makes) on a project server: whether it is published
    /// when created, the server and organization it goes to, and the users assigned to each language and phase, which
    /// the server gets once the project is published.
    /// </summary>
    public class ProjectPlanningSettings : SettingsGroup
    {
        private const string AssignmentsSetting = "Assignments";

        public Setting<List<ProjectAssignmentSettings>> Assignments => GetSetting<List<ProjectAssignmentSettings>>(AssignmentsSetting);

        public Setting<bool> PublishProject => GetSetting<bool>("PublishProject");

        public Setting<string> ServerUri => GetSetting<string>("ServerUri");

        public Setting<string> OrganizationPath => GetSetting<string>("OrganizationPath");

        protected override object GetDefaultValue(string settingId)
        {
            return settingId == AssignmentsSetting ? new List<ProjectAssignmentSettings>() : base.GetDefaultValue(settingId);
        }
    }
}
