/*
 * Turns statistic rows into pie chart data points and builds a matching space-separated color
 * string in ChartColors. Each series call resets ChartColors, skips total rows and parses each
 * row's value text to a double. It appends a color only for values above zero, so ChartColors
 * belongs to the latest series call and must be read before the next one. Analysis rows bring
 * their own color. Confirmation rows are colored by confirmation level from a default color table,
 * and the display unit picks which of the row's counts is charted.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.IdentityModel.Tokens;
using Garletor.Core.Globalization;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class PieChartHelper : IPieChartHelper
    {
        /// <summary>
        /// Both series methods overwrite this, so one instance holds colors for only one chart at a
        /// time. Example: values 10, 0 and 5 with colors A, B and C give three data items but the
        /// colors "A C". The zero slice stays in the data list and gets no color.
        /// </summary>
        public string ChartColors { get; private set; }

        public List<DataItem> GetAnalysisSeries(
            ObservableCollection<AnalysisStatisticModel> analysisStatisticModels)
        {
            // Reset here so that colors from a previous call do not carry over into this chart.
            ChartColors = "";
            var data = new List<DataItem>();
            foreach (var model in analysisStatisticModels)
            {
                // Total rows are skipped so that the sum is not drawn as a slice of its own.
                if (model.IsTotal)
                {
                    continue;
                }

                var value = GetDoubleValue(model.Value);
                data.Add(new DataItem { Value = value  });

                // data.Last() is the item added just above, so the color is judged against that
                // item's parsed value.
                AddMatchingColorToAnalysis(data.Last(), model.Color.ToString());
            }

            return data;
        }

        private void AddMatchingColorToAnalysis(DataItem dataItem, string color)
        {
            if (dataItem.Value > 0)
            {
                // The first color is written bare and later ones get a leading space, so the
                // string never starts with a space.
                ChartColors += ChartColors.IsNullOrEmpty() ? color : $" {color}";
            }
        }

        public List<DataItem> GetConfirmationSeries(
            ObservableCollection<ConfirmationStatisticModel> confirmationStatisticModels, DisplayUnit displayUnit)
        {
            ChartColors = "";
            var data = new List<DataItem>();
            foreach (var model in confirmationStatisticModels)
            {
                if (model.IsTotal)
                {
                    continue;
                }

                // The display unit picks which count column of the row becomes the slice value.
                switch (displayUnit)
                {
                    case DisplayUnit.Words:
                        {
                            var value = GetDoubleValue(model.Words);
                            data.Add(new DataItem { Value = value });
                            break;
                        }
                    case DisplayUnit.Segments:
                    {
                        var value = GetDoubleValue(model.Segments);
                        data.Add(new DataItem { Value = value });
                        break;
                    }
                    case DisplayUnit.Characters:
                    {
                        var value = GetDoubleValue(model.Characters);
                        data.Add(new DataItem { Value = value});
                        break;
                    }
                }

                AddMatchingColorToConfirmationLevel(data.Last(), model.ConfirmationLevel);
            }

            return data;
        }

        private void AddMatchingColorToConfirmationLevel(DataItem dataItem, ConfirmationLevel confirmationLevel)
        {
            // Zero or unparsable values get no color, the same rule as on the analysis side.
            if (dataItem.Value > 0)
            {
                AddMatchingColor(confirmationLevel);
            }
        }

        /// <summary>
        /// Appends the table color for the level. Any level without its own case falls back to the
        /// Unspecified color.
        /// </summary>
        private void AddMatchingColor(ConfirmationLevel confirmationLevel)
        {
            switch (confirmationLevel)
            {
                case ConfirmationLevel.Draft:
                    ChartColors +=
                        ChartColors.IsNullOrEmpty() ?
                            $"{DefaultMediaColorTable.Draft}" :
                            $" {DefaultMediaColorTable.Draft}";
                    break;
                case ConfirmationLevel.Translated:
                    ChartColors +=
                        ChartColors.IsNullOrEmpty() ?
                            $"{DefaultMediaColorTable.Translated}" :
                            $" {DefaultMediaColorTable.Translated}";
                    break;
                case ConfirmationLevel.RejectedTranslation:
                    ChartColors +=
                        ChartColors.IsNullOrEmpty() ?
                            $"{DefaultMediaColorTable.RejectedTranslation}" :
                            $" {DefaultMediaColorTable.RejectedTranslation}";
                    break;
                case ConfirmationLevel.ApprovedTranslation:
                    ChartColors +=
                        ChartColors.IsNullOrEmpty() ?
                            $"{DefaultMediaColorTable.ApprovedTranslation}" :
                            $" {DefaultMediaColorTable.ApprovedTranslation}";
                    break;
                case ConfirmationLevel.RejectedSignOff:
                    ChartColors +=
                        ChartColors.IsNullOrEmpty() ?
                            $"{DefaultMediaColorTable.RejectedSignOff}" :
                            $" {DefaultMediaColorTable.RejectedSignOff}";
                    break;
                case ConfirmationLevel.ApprovedSignOff:
                    ChartColors +=
                        ChartColors.IsNullOrEmpty() ?
                            $"{DefaultMediaColorTable.ApprovedSignOff}" :
                            $" {DefaultMediaColorTable.ApprovedSignOff}";
                    break;
                default:
                    ChartColors +=
                        ChartColors.IsNullOrEmpty() ?
                            $"{DefaultMediaColorTable.Unspecified}" :
                            $" {DefaultMediaColorTable.Unspecified}";
                    break;
            }
        }

        /// <summary>
        /// Tries the text as a plain number first, then again with trailing asterisks removed, so
        /// "1200*" becomes 1200. Text that still fails, such as "n/a", counts as 0 and so gets no
        /// color. Parsing follows the current culture's number format.
        /// </summary>
        private double GetDoubleValue(string data)
        {
            if (double.TryParse(data, out var value))
            {
                return value;
            }
            if (double.TryParse(data.TrimEnd('*'), out value))
            {
                return value;
            }

            return 0;
        }
    }
}
