/*
 * Disposable view model contract for showing a project's confirmation statistics as a chart and a
 * table. Project is the only settable member. The others expose chart series and colors, the
 * offered display units and formats with the selected value and index of each, language choices,
 * the model rows, and the translatable files and statistics. They also give a table name and a
 * partial-statistics message with its visibility flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces;

public interface IConfirmationStatisticsViewModel : IDisposable
{
    string ChartColors { get; }
    IList<string> ChartDiplayUnits { get; }
    ObservableCollection<DataItem> ChartSeries { get; }
    ObservableCollection<ConfirmationStatisticModel> ConfirmationStatisticModels { get; }
    bool IsLanguageSelectionEnabled { get; }
    bool IsPartialStatisticsMessageVisible { get; }
    bool IsSupportedProject { get; }
    bool IsConfirmationStatisticsExpanded { get; }
    ObservableCollection<LanguageItem> LanguageSelectionItems { get; }
    string PartialStatisticsMessage { get; }
    IProject Project { get; set; }
    DisplayFormat SelectedDisplayFormat { get; }
    DisplayUnit SelectedDisplayUnit { get; }
    int SelectedIndexChartDisplayUnit { get; }
    int SelectedIndexDisplayFormat { get; }
    LanguageItem SelectedLanguage { get; }
    IConfirmationStatistics Statistics { get; }
    IList<string> TableDisplayFormats { get; }
    IList<ITranslatableFile> TranslatableFiles { get; }
    string TableName { get; }
}
