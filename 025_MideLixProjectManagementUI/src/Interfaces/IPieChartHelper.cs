using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// Makes the statistics tables' pie chart slices and the colours of the slices made last.
    /// </summary>
    public interface IPieChartHelper
    {
        string ChartColors { get; }

        List<DataItem> GetAnalysisSeries(ObservableCollection<AnalysisStatisticModel> analysisStatisticModels);

        List<DataItem> GetConfirmationSeries(ObservableCollection<ConfirmationStatisticModel> confirmationStatisticModels, DisplayUnit displayUnit);
    }
}
