using System;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Server;

namespace Garletor.ProjectApi.Implementation.Server
{
    /// <summary>
    /// Where a project is published: the settings group a project server sends with the project. The project's
    /// publish operation (<see cref="PublishProjectOperation"/>) keeps in it the server, the user who publishes
    /// and how far the publication came.
    /// </summary>
    public class PublishProjectOperationSettings : SettingsGroup
    {
        public Setting<string> OrganizationPath
        {
            get { return GetSetting<string>("OrganizationPath"); }
        }

        public Setting<string> ServerUri
        {
            get { return GetSetting<string>("ServerUri"); }
        }

        public Setting<string> UnqualifiedServerUri
        {
            get { return GetSetting<string>("UnqualifiedServerUri"); }
        }

        public Setting<string> ServerUserName
        {
            get { return GetSetting<string>("ServerUserName"); }
        }

        public Setting<string> OriginalServerUserName
        {
            get { return GetSetting<string>("OriginalServerUserName"); }
        }

        public Setting<string> OriginalServerUserType
        {
            get { return GetSetting<string>("OriginalServerUserType"); }
        }

        /// <summary>
        /// The time stamp of the server's latest package the project holds.
        /// </summary>
        public Setting<DateTime> LatestPackageTimeStamp
        {
            get { return GetSetting<DateTime>("LatestPackageTimeStamp"); }
        }

        public Setting<PublicationStatus> PublicationStatus
        {
            get { return GetSetting<PublicationStatus>("PublicationStatus"); }
        }
    }
}
