namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Ids and dates are kept as strings exactly as sent, with no parsing.
    /// </summary>
    public class FileVersion
    {
        /// <summary>
        /// Gets or sets the Language file Id.
        /// </summary>
        public string LanguageFileId { get; set; } 
        /// <summary>
        /// Get or sets the File Id
        /// </summary>
        public string FileId { get; set; }

    /// <summary>
		/// Gets or sets the version.
		/// </summary>
		public int Version { get; set; }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the last modified date.
        /// </summary>
        public string LastModified { get; set; }

        /// <summary>
        /// Gets or sets the user whom had created the file.
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the date where the file had been created.
        /// </summary>
        public string CreatedAt { get; set; }

        /// <summary>
        /// Gets or sets the CheckIn comments
        /// </summary>
        public string CheckInComment { get; set; }

        /// <summary>
        /// Gets or sets if the file has No CheckIn updates.
        /// </summary>
        public bool PendingCheckIn { get; set; }
    }

}
