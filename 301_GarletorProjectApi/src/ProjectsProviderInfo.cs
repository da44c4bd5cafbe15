namespace Garletor.ProjectApi
{
    /// <summary>
    /// When a project provider is added, so that different providers provide projects from
    /// different local data sources, we need to pass certain information to the
    /// function Configure.
    /// </summary>
    public class ProjectsProviderInfo
    {
        /// <summary>
        /// Different users, in particular different users in a multiuser environment require
        /// different local data folders. An empty user id string means asking the framework
        /// to determine the user id, if multiuser support 
        /// </summary>
        public string UserId
        {
            // An empty string asks the framework to work out the user id itself.
            get;
            set;
        }

        /// <summary>
        /// Across multiuser settings and between different studio versions we need to
        /// be able to distinguish the local data folders to which the application core wants to
        /// store it's data. As a general rule, if this setting is an empty strings, a default
        /// setting location will be determined. If this variable is not an empty string, the
        /// value of this string property will be used as the directory path to the local
        /// data folder.
        /// </summary>
        public string LocalDataFolder { get; set; }

        /// <summary>
        /// Null properties concatenate as empty text, so an instance with neither set yields just
        /// "-".
        /// </summary>
        public override string ToString()
        {
            // Example: UserId "u1" with LocalDataFolder "C:\\data" gives "u1-C:\\data".
            return UserId + "-" + LocalDataFolder;
        }
    }
}
