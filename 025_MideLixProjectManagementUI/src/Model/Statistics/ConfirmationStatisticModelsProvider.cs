/*
 * Builds the confirmation table rows for one statistics object or for a sum made by
 * CreateCompoundStatistics. There is a row for each level in StatisticsUtil's order, then the
 * total. Each row formats the same counts three times, as words, characters and segments, each
 * against the total in the chosen format. In the analysis table the caller picks the unit instead.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Interfaces;
using CommonResources = Garletor.TranslationStudio.Common.StringResources;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// The confirmation statistics table: a row for each confirmation level, then the total, with the words,
    /// characters and segments of each.
    /// </summary>
    public class ConfirmationStatisticModelsProvider : IConfirmationStatisticModelsProvider
    {
        public IConfirmationStatistics CreateCompoundStatistics(IList<IConfirmationStatistics> statistics)
        {
            return new CompoundConfirmationStatistics(statistics);
        }

        public List<ConfirmationStatisticModel> GetConfirmationStatisticModels(IConfirmationStatistics confirmationStatistics, DisplayFormat displayFormat)
        {
            var total = confirmationStatistics.Total;
            var rows = StatisticsUtil.ConfirmationLevels.Select(level => Row(StatisticsUtil.GetConfirmationLevelName(level), level,
                confirmationStatistics[level], total, displayFormat, false)).ToList();
            // The total row has no confirmation level, so it takes the enum's default value. Only
            // its IsTotal flag sets it apart from a real level row. Its counts are formatted
            // against themselves.
            rows.Add(Row(CommonResources.ConfirmationLevelStatistics_Total, default, total, total, displayFormat, true));
            return rows;
        }

        private static ConfirmationStatisticModel Row(string name, Garletor.Core.Globalization.ConfirmationLevel level, ICountData count, ICountData total,
            DisplayFormat displayFormat, bool isTotal)
        {
            // Each column has a fixed unit, so one count gives three strings, each measured
            // against the same total.
            return new ConfirmationStatisticModel(name, level, StatisticsUtil.FormatCount(count, total, DisplayUnit.Words, displayFormat),
                StatisticsUtil.FormatCount(count, total, DisplayUnit.Characters, displayFormat),
                StatisticsUtil.FormatCount(count, total, DisplayUnit.Segments, displayFormat), isTotal);
        }
    }
}
