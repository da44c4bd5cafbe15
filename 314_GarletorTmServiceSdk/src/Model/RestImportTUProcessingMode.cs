namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Processing mode used during Translation Unit (TU) import.
    /// </summary>
    public enum RestImportTUProcessingMode
    {
        /// <summary>
        /// Processes only the cleaned TU. Raw TUs are ignored.
        /// </summary>
        ProcessCleanedTUOnly,

        /// <summary>
        /// Processes only the Raw TU. Cleaned TUs are ignored.
        /// </summary>
        ProcessRawTUOnly,

        /// <summary>
        /// Processes both the Raw TU and the cleaned TU.
        /// </summary>
        ProcessBothTUs
    }
}
