namespace Garletor.ProjectApi
{
    /// <summary>
    /// Holds constant values for the use with TQA feedback data.
    /// </summary>
    public static class TQAFeedbackConstants
    {
        /// <summary>
        /// Identifier for unspecified feedback categories.
        /// </summary>
        public static string CategoryNotSetID
        {
            // Fixed identifier, unlike the name below, so stored feedback can match it across
            // cultures.
            get { return "CategoryNotSet"; }
        }

        /// <summary>
        /// Name for unspecified feedback categories.
        /// </summary>
        public static string CategoryNotSetName
        {
            // Looked up through the resource manager on every read, so the text follows the
            // current resource culture.
            get { return StringResources.DefaultFeedbackCategory; }
        }

        /// <summary>
        /// Identifier for unspecified feedback severity.
        /// </summary>
        public static string SeverityNotSetID
        {
            get { return "SeverityNotSet"; }
        }

        /// <summary>
        /// Name for unspecified feedback severity.
        /// </summary>
        public static string SeverityNotSetName
        {
            get { return StringResources.DefaultFeedbackSeverity; }
        }
    }
}
