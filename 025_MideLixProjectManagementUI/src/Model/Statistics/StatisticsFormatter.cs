using System.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// Writes a statistics table's count in the unit shown, as a number, a percentage of the total or both.
    /// </summary>
    internal static class StatisticsFormatter
    {
        public static int Value(ICountData count, DisplayUnit displayUnit)
        {
            if (count == null)
            {
                return 0;
            }
            return displayUnit == DisplayUnit.Characters ? count.Characters : displayUnit == DisplayUnit.Segments ? count.Segments : count.Words;
        }

        public static string Format(ICountData count, ICountData total, DisplayUnit displayUnit, DisplayFormat displayFormat)
        {
            var value = Value(count, displayUnit);
            var all = Value(total, displayUnit);
            var number = value.ToString("N0", CultureInfo.CurrentCulture);
            var percentage = (all == 0 ? 0.0 : (double)value / all).ToString("P1", CultureInfo.CurrentCulture);
            switch (displayFormat)
            {
                case DisplayFormat.ShowNumber:
                    return number;
                case DisplayFormat.ShowPercentage:
                    return percentage;
                default:
                    return number + " (" + percentage + ")";
            }
        }
    }
}
