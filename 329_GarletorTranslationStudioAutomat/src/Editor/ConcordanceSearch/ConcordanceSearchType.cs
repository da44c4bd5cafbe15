namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.ConcordanceSearch
{
    /// <summary>
    /// Represents the side on which a concordance search is performed
    /// </summary>
    public enum ConcordanceSearchType
    {
        /// <summary>
        /// Search on the source side
        /// </summary>
        Source = 0,

        /// <summary>
        /// Search on the target side
        /// </summary>
        Target = 1,
    }
}
