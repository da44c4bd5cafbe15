using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    /// <summary>
    /// No explicit values, so Create is 0 and the default when a sender leaves the member out.
    /// </summary>
    [DataContract(Name = "ProjectFileAction", Namespace = ProjectServerXsd.ProjectServer2011Namespace)]
    public enum ProjectFileAction
    {
        /// <summary>
        /// Creates source project file and all supplied language files 
        /// </summary>
        [EnumMember]
        Create,
            
        /// <summary>
        /// Updates the project file and all related language files
        /// </summary>
        [EnumMember]
        Update,

        /// <summary>
        /// Updates language files corresponding to the supplied project file. Use this action when new
        /// target languages are added to the project.
        /// </summary>
        [EnumMember]
        UpdateLanguageFilesOnly
    }
}
