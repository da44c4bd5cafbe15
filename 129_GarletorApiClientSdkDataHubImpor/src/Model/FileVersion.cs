namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// File Version Object
    /// </summary>
    public class FileVersion : BaseEvent
    {
        /// <summary>
        /// FileVersion UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Unique file version ID
        /// </summary>
        public string OriginatingFileId { get; set; }
        /// <summary>
        /// Comment associated with the file version
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// Timestamp when the file version was created
        /// This will enable you to determine when file versions were created, or which file version was most recently created
        /// </summary>
        public string CreatedAt { get; set; }
        /// <summary>
        /// User that created the file version. 
        /// </summary>
        public string OriginatingCreatedBy { get; set; }
        /// <summary>
        /// Name of file
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Physical location of the file
        /// </summary>
        public string PhysicalFileLocation { get; set; }
        /// <summary>
        /// Identifies if this is a source or a target file
        /// </summary>
        public string SourceOrTargetType { get; set; }
        /// <summary>
        /// Total word count
        /// </summary>
        public int TotalWords { get; set; }
        /// <summary>
        /// Total non-whitespace character count
        /// </summary>
        public int TotalCharacters { get; set; }
        /// <summary>
        /// Total segment count
        /// </summary>
        public int TotalSegments { get; set; }
        /// <summary>
        /// Total placeable count
        /// </summary>
        public int TotalPlaceables { get; set; }
        /// <summary>
        /// Total tag count
        /// </summary>
        public int TotalTags { get; set; }
        /// <summary>
        /// Confirmation statistics if available at file version creation time
        /// </summary>
        public int OriginatingConfirmationStatisticsId { get; set; }
        /// <summary>
        /// Property only used in SFX to identify the latest file version
        /// </summary>
        public bool Latest { get; set; }
    }
}
