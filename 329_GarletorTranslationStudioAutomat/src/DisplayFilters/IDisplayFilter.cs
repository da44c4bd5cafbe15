namespace Garletor.TranslationStudioAutomation.IntegrationApi.DisplayFilters
{
    /// <summary>
    /// A display filter of a plug-in: tells for each row of the document whether it is shown.
    /// </summary>
    public interface IDisplayFilter
    {
        /// <summary>
        /// True when the row is shown.
        /// </summary>
        bool EvaluateRow(IDisplayFilterRowInfo rowInfo);
    }
}
