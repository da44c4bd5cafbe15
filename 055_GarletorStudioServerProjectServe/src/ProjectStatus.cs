using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    /// <summary>
    /// The values are powers of two so statuses can be combined into a filter, for example Pending
    /// | Started = 3.
    /// </summary>
    [DataContract(Name = "ProjectStatus", Namespace = ProjectServerXsd.ProjectServer2011Namespace)]
    [System.Flags]
    public enum ProjectStatus
    {
        // these values need to match Garletor.Commute.DataObjects.ProjectStatus

        /// <summary>
        /// Project is created but no translation activity has started
        /// </summary>
        [EnumMember]
        Pending = 1,

        /// <summary>
        /// Project has some translation activity but still work remaining
        /// </summary>
        [EnumMember]
        Started = 2,

        /// <summary>
        /// All translation work completed
        /// </summary>
        [EnumMember]
        Completed = 4,

        /// <summary>
        /// Project has been officially archived and is not available for current translation
        /// activities
        /// </summary>
        [EnumMember]
        Archived = 8,

        [EnumMember]
        Detached = 16
    }
}
