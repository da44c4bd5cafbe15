using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    /// <summary>
    /// UserId alone has an explicit Order of 8; unordered members are written first, so it always
    /// comes last on the wire. An empty Guid means no user.
    /// </summary>
    [DataContract(Name = "LanguageFileVersion", Namespace = ProjectServerXsd.ProjectServer2011Namespace, IsReference = true)]
    public class LanguageFileVersion : ExtensibleDataObjectBase
    {
        /// <summary>
        /// Serverside Id of the file
        /// </summary>
        [DataMember]
        public Guid FileId { get; set; }

        /// <summary>
        /// Id of the LanguageFile
        /// </summary>
        [DataMember]
        public Guid LanguageFileId { get; set; }

        /// <summary>
        /// Name of the File
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// File version number
        /// </summary>
        [DataMember]
        public int VersionNumber { get; set; }

        /// <summary>
        /// The DateTime of the check in
        /// </summary>
        [DataMember]
        public DateTime LastModified { get; set; }

        /// <summary>
        /// User who last checked in the file
        /// </summary>
        [DataMember]
        public string CreatedBy { get; set; }

        /// <summary>
        /// DateTime the file was last checked in
        /// </summary>
        [DataMember]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Check in comment specified when the file was checked in.
        /// </summary>
        [DataMember]
        public string CheckInComment { get; set; }

        /// <summary>
        /// The SddProjectUser.Id that is associated with this LanguageFile. If there is no association,
        /// then this is empty guid.
        /// </summary>
        [DataMember(Order = 8)]
        public Guid UserId { get; set; }
    }
}
