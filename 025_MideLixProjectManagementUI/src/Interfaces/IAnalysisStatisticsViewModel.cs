/*
 * Disposable view model contract for showing a project's analysis statistics as a chart and a
 * table. Project is the only settable member. The rest are read-only: chart series and colors, the
 * offered display units and formats with the selected value and index of each, language pair
 * choices, the translatable files and statistics, and flags for support, expansion and chart
 * visibility.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces;

public interface IAnalysisStatisticsViewModel : IDisposable
{
    string ChartColors { get; }
    IList<string> ChartDiplayUnits { get; }
    ObservableCollection<DataItem> ChartSeries { get; }
    bool IsLanguageSelectionEnabled { get; }
    bool IsSupportedProject { get; }
    bool IsAnalysisStatisticsExpanded { get; }
    ObservableCollection<LanguagePairItem> LanguagePairItems { get; }
    IProject Project { get; set; }
    DisplayFormat SelectedDisplayFormat { get; }
    DisplayUnit SelectedDisplayUnit { get; }
    int SelectedIndexChartDisplayUnit { get; }
    int SelectedIndexDisplayFormat { get; }
    LanguagePairItem SelectedLanguagePairItem { get; }
    IList<string> TableDisplayFormats { get; }
    IAnalysisStatistics Statistics { get; }
    IList<ITranslatableFile> TranslatableFiles { get; }
    bool IsChartVisible { get; }
}
