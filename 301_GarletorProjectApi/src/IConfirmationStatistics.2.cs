/*
 * Declares a contract for confirmation statistics: word and segment counts for each confirmation
 * level, a total, and overall levels and completion percentages. It also declares a contract for a
 * parser that takes a translatable file and exposes the statistics data.
 */
namespace Garletor.ProjectApi
{
    public interface IConfirmationStatistics
    {
        ICountData this[Garletor.Core.Globalization.ConfirmationLevel confirmationLevel] { get; }
        void Assign(IConfirmationStatistics other);
        Garletor.ProjectApi.ValueStatus Status { get; }
        bool CanUpdate { get; }
        void Update();
        Garletor.ProjectApi.CombinedConfirmationLevel CombinedConfirmationLevel { get; }
        /// <summary>
        /// Completion is reported two ways, one by segments and one by words.
        /// </summary>
        int PercentCompleteBySegments { get; }
        int PercentCompleteByWords { get; }
        Garletor.ProjectApi.CombinedConfirmationLevel CombinedConfirmationLevelByWords { get; }
        ICountData Total { get; }
    }
    /// <summary>
    /// Interface to the confirmation statistics parser
    /// </summary>
    public interface IConfirmationStatisticsParser
    {
        void ParseFileForConfirmationStatistics(Garletor.ProjectApi.ITranslatableFile translatableFile);
        Garletor.ProjectApi.IStatisticsData StatisticsData { get; }
    }
}
