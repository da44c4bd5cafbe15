namespace Garletor.LanguageCloud.Contracts.Terminology
{
       /// <summary>
    /// Indicates the import state. 
    /// </summary>
    public enum ImportState
    {
        /// <summary>
        /// Import lifecycle. QUEUED and PROCESSING are in progress, and the other states are final.
        /// </summary>
        QUEUED,
        PROCESSING,
        DONE,
        CANCELED,
        FAILED,
        ERROR   
    }
}
