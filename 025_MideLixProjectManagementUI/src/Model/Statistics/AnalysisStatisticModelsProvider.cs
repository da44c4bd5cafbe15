/*
 * Turns one analysis statistics object, or a sum of several made by
 * CreateCompoundAnalysisStatistics, into the rows of the analysis table in a fixed order, with the
 * fuzzy rows in the order the statistics give their bands. Every count is formatted against the
 * same total in the chosen unit and format. A partial analysis puts the mark on every row, the
 * total's too. Each colour is a function, so it is only read when the chart asks for it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Platform.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Interfaces;
using CommonResources = Garletor.TranslationStudio.Common.StringResources;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// The analysis statistics table: perfect, context, repetitions, exact, each fuzzy band, new and locked, then the
    /// total, each with the colour of its chart slice (read when the chart is drawn). Counts of a partial analysis end with "*".
    /// </summary>
    public class AnalysisStatisticModelsProvider : IAnalysisStatisticModelsProvider
    {
        public IAnalysisStatistics CreateCompoundAnalysisStatistics(IList<IAnalysisStatistics> analysisStatistics)
        {
            return new CompoundAnalysisStatistics(analysisStatistics);
        }

        public List<AnalysisStatisticModel> GetAnalysisStatisticModels(IAnalysisStatistics statistic, DisplayUnit displayUnit, DisplayFormat displayFormat)
        {
            var total = statistic.Total;
            var mark = statistic.AnalysisStatus == ValueStatus.Partial ? "*" : string.Empty;
            // The local function captures total, mark, unit and format once, so every row is
            // measured against the same total and marked alike.
            AnalysisStatisticModel Row(string name, ICountData count, System.Func<string> color, bool isTotal = false) =>
                new AnalysisStatisticModel(name, StatisticsUtil.FormatCount(count, total, displayUnit, displayFormat) + mark, color, isTotal);

            var rows = new List<AnalysisStatisticModel>
            {
                Row(CommonResources.FileListControl_Perfect, statistic.Perfect, () => DefaultMediaColorTable.PerfectMatch.ToString()),
                Row(CommonResources.FileListControl_InContextExact, statistic.InContextExact, () => DefaultMediaColorTable.ContextMatch.ToString()),
                Row(CommonResources.FileListControl_Repetitions, statistic.Repetitions, () => DefaultMediaColorTable.Repetitions.ToString()),
                Row(CommonResources.FileListControl_Exact, statistic.Exact, () => DefaultMediaColorTable.Exact.ToString())
            };
            // One row for each fuzzy band, named by its range in the current culture, for example
            // "75% - 84%" for a band from 75 to 84. Each lambda captures its own band, so its
            // colour follows that band's minimum.
            rows.AddRange(statistic.Fuzzy.Select(band => Row(string.Format(CultureInfo.CurrentCulture, "{0}% - {1}%", band.Band.MinimumMatchValue,
                band.Band.MaximumMatchValue), band, () => FuzzyColor(band.Band.MinimumMatchValue))));
            rows.Add(Row(CommonResources.FileListControl_New, statistic.New, () => DefaultMediaColorTable.NoMatch.ToString()));
            rows.Add(Row(CommonResources.FileListControl_Locked, statistic.Locked, () => DefaultMediaColorTable.Locked.ToString()));
            // The total is formatted against itself. It gets an empty colour because it has no
            // slice, and IsTotal lets the view tell it apart.
            rows.Add(Row(CommonResources.ConfirmationLevelStatistics_Total, total, () => string.Empty, true));
            return rows;
        }

        /// <summary>
        /// The higher a band, the lighter its yellow; the lower, the deeper its orange.
        /// </summary>
        private static string FuzzyColor(int minimumMatchValue)
        {
            // The first threshold the band's minimum reaches picks the colour. A band starting at
            // 80 misses 95 and 85 and gets the mustard yellow. One starting at 40 misses every
            // threshold and gets the deepest orange.
            var color = minimumMatchValue >= 95 ? DefaultMediaColorTable.FuzzyLightYellowHigh
                : minimumMatchValue >= 85 ? DefaultMediaColorTable.FuzzyYellowHigh
                : minimumMatchValue >= 75 ? DefaultMediaColorTable.FuzzyMustardYellowMedium
                : minimumMatchValue >= 65 ? DefaultMediaColorTable.FuzzyOrangeYellowMedium
                : minimumMatchValue >= 50 ? DefaultMediaColorTable.FuzzyLightOrangeLow
                : DefaultMediaColorTable.FuzzyOrangeLow;
            return color.ToString();
        }
    }
}
