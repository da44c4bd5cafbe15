using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    /// <summary>
    /// ProjectFileId must be set for Update, because the server finds the file to update by it.
    /// Name may be omitted and is then taken from Path.
    /// </summary>
    [DataContract(Name = "ProjectFileInfo", Namespace = ProjectServerXsd.ProjectServer2011Namespace, IsReference = true)]
    public class ProjectFileInfo : ExtensibleDataObjectBase
    {
        /// <summary>
        /// Whether to create, update or to just update the language files relevent to this <see cref="ProjectFileInfo"/>
        /// This is useful while adding languages to a project.
        /// </summary>
        [DataMember]
        public ProjectFileAction Action { get; set; }

        /// <summary>
        /// Required for update action. The server will identify the file to be updated based on this information
        /// The id is the same as the <see cref="ProjectSynchronizationRecord.ProjectFileId"/> and the one used by
        /// the SyncAPI component in the client API.
        /// </summary>
        [DataMember]
        public Guid ProjectFileId { get; set; }

        /// <summary>
        /// Name of the source file. If not specified will be discovered from the full file path supplied.
        /// </summary>
        [DataMember]
        public string Name{get;set;}

        /// <summary>
        /// Full path of the source file. 
        /// </summary>
        [DataMember]
        public string Path{get;set;}

        /// <summary>
        /// see <see cref="Garletor.ProjectApi.ProjectFile.Role"/>
        /// </summary>
        [DataMember]
        public ProjectFileRole Role{get;set;}

        /// <summary>
        /// see <see cref="Garletor.ProjectApi.ProjectFile.FilterDefinition"/>
        /// </summary>
        [DataMember]
        public string FilterDefinition{get;set;}

        /// <summary>
        /// List of <see cref="LanguageFileInfo"/>
        /// </summary>
        [DataMember]
        public LanguageFileInfo[] NewLanguageFileInfo { get; set; }
    }
}
