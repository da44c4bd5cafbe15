namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    /// <summary>
    /// Predefined values for the interactive tag issues setting.
    /// </summary>
    public enum TagIssuesSettingValues
    {
        /// <summary>
        /// Terminate processing.
        /// </summary>
        StopProcessing,

        /// <summary>
        /// Overwrite and continue processing using source segment content.
        /// </summary>
        UseSourceSegmentContent,

        /// <summary>
        /// Ignore tag issues and continue processing.
        /// </summary>
        ContinueWithErrors
    }
}
