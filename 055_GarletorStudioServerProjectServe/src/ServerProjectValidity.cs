using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    /// <summary>
    /// Published is 0 and is the default when the value is missing.
    /// </summary>
    [DataContract(Name = "ServerProjectValidity", Namespace = ProjectServerXsd.ProjectServer2011Namespace)]
    public enum ServerProjectValidity
    {
        /// <summary>
        /// Project is published
        /// </summary>
        [EnumMember]
        Published,

        /// <summary>
        /// Project has been marked for publishing
        /// </summary>
        [EnumMember]
        Publishing,

        /// <summary>
        /// Project has been deleted
        /// </summary>
        [EnumMember]
        Deleted,

        /// <summary>
        /// User has no permission to read this project
        /// </summary>
        [EnumMember]
        NoPermission,

        /// <summary>
        /// Project has been archived
        /// </summary>
        [EnumMember]
        Archived
    }
}
