namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Confirmation Statistics of the File
    /// </summary>
    public class ConfirmationStatistics
    {
        /// <summary>
        /// Represents unspecified Confirmation Status count
        /// </summary>
        public CountData Unspecified { get; set; }
        
        /// <summary>
        /// Represents Draft Confirmation Status count
        /// </summary>
        public CountData Draft { get; set; }

        /// <summary>
        /// Represents Translated Confirmation Status
        /// </summary>
        public CountData Translated { get; set; }

        /// <summary>
        /// Represents RejectedTranslation Confirmation Status
        /// </summary>
        public CountData RejectedTranslation { get; set; }

        /// <summary>
        /// Represents ApprovedTranslation Confirmation Status
        /// </summary>
        public CountData ApprovedTranslation { get; set; }

        /// <summary>
        /// Represents RejectedSignOff Confirmation Status
        /// </summary>
        public CountData RejectedSignOff { get; set; }

        /// <summary>
        /// Represents ApprovedSignOff Confirmation Status
        /// </summary>
        public CountData ApprovedSignOff { get; set; }
    }
}
