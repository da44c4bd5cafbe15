namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// TQA Details Object
    /// </summary>
    public class TQADetails : BaseEvent
    {
        /// <summary>
        /// What type of feedback the TQA information is based on 
        /// </summary>
        public string FeedbackType { get; set; }
        /// <summary>
        /// Author of the TQA information
        /// </summary>
        public string Author { get; set; }
        /// <summary>
        /// Timestamp of when the TQA information was entered
        /// </summary>
        public string Timestamp { get; set; }
        /// <summary>
        /// Error category used
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// Details the category of error if issue was from a standards-based source such as MQM or DQF.  If as custom category was used, this field is blank
        /// </summary>
        public string DocumentCategory { get; set; }
        /// <summary>
        /// Error severity
        /// </summary>
        public string Severity { get; set; }
        /// <summary>
        /// TQA comment entered by reviewer
        /// </summary>
        public string Comment { get; set; }
    }
}
