using System;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
    /// <summary>
    /// TimeStamp is a long, not a DateTime, so its unit and epoch are not set by this contract.
    /// </summary>
    [DataContract(Name = "FileVersionInfo", IsReference = true)]
    public class FileVersionInfo
    {
        /// <summary>
        /// File id 
        /// </summary>
        [DataMember]
        public Guid FileId { get; set; }

        /// <summary>
        /// Version number
        /// </summary>
        [DataMember]
        public int VersionNumber { get; set; }

        /// <summary>
        /// The time stamp associated with creation of this file version
        /// </summary>
        [DataMember]
        public long TimeStamp { get; set; }

        /// <summary>
        /// The size of the file (optional)
        /// </summary>
        [DataMember]
        public long Size { get; set; }

        /// <summary>
        /// The name of the file. Note that this is not necessarily the same as the file path.
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// The checkin comment (optional)
        /// </summary>
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Confirmation statistics (optional)
        /// </summary>
        [DataMember]
        public ConfirmationStatistics ConfirmationStatistics { get; set; }

        /// <summary>
        /// Local file path. This information is not serialized.
        /// </summary>
        [IgnoreDataMember]
        public string LocalFilePath{get;set;}
    }
}
