using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Represents the file version.
    /// </summary>
    public class FileVersionInfo
    {
        /// <summary>
        /// Gets or sets the id of the language file.
        /// </summary>
        /// <value>
        /// The id of the language file.
        /// </value>
        public Guid FileId { get; set; }

        /// <summary>
        /// Gets or sets the version number.
        /// </summary>
        /// <value>
        /// The version number.
        /// </value>
        public int VersionNumber { get; set; }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>
        /// The time stamp.
        /// </value>
        public long TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public long Size { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the confirmation statistics.
        /// </summary>
        /// <value>
        /// The confirmation statistics.
        /// </value>
        public ConfirmationStatistics ConfirmationStatistics { get; set; }

        /// <summary>
        /// Not documented like the other members; it holds a local path rather than a server value.
        /// </summary>
        public string LocalFilePath { get; set; }
    }
}
