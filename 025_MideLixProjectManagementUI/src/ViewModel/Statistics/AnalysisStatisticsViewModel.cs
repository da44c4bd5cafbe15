/*
 * Keeps an analysis statistics table and pie chart in step with the selected project, language
 * pair and selected files. Events from the aggregator drive it: a project change rebuilds the
 * language pair list, and a file selection change decides between file and project statistics.
 * RefreshStatistics picks the source and assigns Statistics. Assigning Statistics, or a new
 * display format or unit, rebuilds the table first and then the chart, which reads the rebuilt
 * table rows. The expander state is shared between views by publishing and receiving an event
 * filtered by the project Guid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using SelectedFilesChangedEvent = Garletor.TranslationStudio.Api.ProjectManagement.SelectedFilesChangedEvent;
using Garletor.TranslationStudio.Common.Statistics;
using Garletor.TranslationStudio.ProjectManagement;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.ViewModel.Statistics;

public class AnalysisStatisticsViewModel : ViewModelBase, IAnalysisStatisticsViewModel, IDisposable
{
    private readonly IManagerCommandsService _managerCommandsService;
    private readonly IAnalysisStatisticModelsProvider _analysisStatisticModelsProvider;
    private readonly IPieChartHelper _pieChartHelper;
    private readonly IEventAggregator _eventAggregator;
    /// <summary>
    /// Backing field kept outside Get/Set so UpdateLanguageSelectionList can assign it without the
    /// setter's RefreshStatistics running, then refresh and notify once itself.
    /// </summary>
    private LanguagePairItem _selectedLanguagePairItem;

    public AnalysisStatisticsViewModel(IManagerCommandsService managerCommandsService,
        IEventAggregator eventAggregator, IAnalysisStatisticModelsProvider analysisStatisticModelsProvider,
        IPieChartHelper pieChartHelper)
    {
        _managerCommandsService = managerCommandsService;
        _analysisStatisticModelsProvider = analysisStatisticModelsProvider;
        _pieChartHelper = pieChartHelper;
        _eventAggregator = eventAggregator;
        // The file and expander handlers read Project, which only OnSelectedProjectChanged
        // assigns.
        _eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
        _eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChangedEvent);
        _eventAggregator.GetEvent<AnalysisStatisticsExpanderSelectedEvent>()
            .Subscribe(OnAnalysisStatisticsExpandedEvent);
        TranslatableFiles = new List<ITranslatableFile>();
        AnalysisStatisticModels = new ObservableCollection<Model.Statistics.AnalysisStatisticModel>();
        // Index 0 has no languages and is the aggregate entry. UpdateProjectStatistics combines
        // every language direction for it, and UpdateLanguageSelectionList never removes it.
        LanguagePairItems = new ObservableCollection<LanguagePairItem>
        {
            new(null, null)
        };
        ChartSeries = new ObservableCollection<Model.Chart.DataItem>();
        GotFocusCommand = new DelegateCommand(OnGotFocus);
        // The list order must match the DisplayFormat and DisplayUnit enums, because the selected
        // indexes are cast straight to them.
        InitDisplayComboBoxes();
    }

    public IProject Project { get; set; }

    public string PartialStatisticsMessage =>
        StringResources.FileConfirmationStatisticsViewPartViewPartControl_PartialStatisticsMessage;

    /// <summary>
    /// Shown when any table row value contains an asterisk.
    /// </summary>
    [DependsUpon(nameof(AnalysisStatisticModels))]
    public bool IsPartialStatisticsMessageVisible =>
        AnalysisStatisticModels.Any(am => am.Value.Contains("*"));

    [DependsUpon(nameof(Project))] 
    public bool IsSupportedProject => _managerCommandsService.IsProjectSupported(Project);

    /// <summary>
    /// The 13-row limit must stay equal to the one in UpdateChart. ChartColors stays empty until
    /// UpdateChart has run once, so the chart stays hidden until then.
    /// </summary>
    [DependsUpon(nameof(AnalysisStatisticModels))] 
    public bool IsChartVisible => AnalysisStatisticModels.Count <= 13 && !string.IsNullOrEmpty(ChartColors);

    public ObservableCollection<Model.Chart.DataItem> ChartSeries { get; set; }

    public ObservableCollection<Model.Statistics.AnalysisStatisticModel> AnalysisStatisticModels { get; }

    public string ChartColors
    {
        get => Get(() => ChartColors);
        set => Set(() => ChartColors, value);
    }

    public IList<ITranslatableFile> TranslatableFiles
    {
        get => Get(() => TranslatableFiles);
        set => Set(() => TranslatableFiles, value);
    }

    [DependsUpon(nameof(TranslatableFiles))]
    public bool IsLanguageSelectionEnabled => !TranslatableFiles.Any();

    public bool IsFileSelected { get => Get(() => IsFileSelected); set => Set(() => IsFileSelected, value); }

    public IAnalysisStatistics Statistics
    {
        get => Get(() => Statistics);
        set
        {
            // The rebuild runs only when Set reports a changed value. The table is rebuilt before
            // the chart because UpdateChart reads AnalysisStatisticModels.
            if (Set(() => Statistics, value))
            {
                UpdateStatisticsTable();
                UpdateChart();
            }
        }
    }

    public ObservableCollection<LanguagePairItem> LanguagePairItems { get; }

    public LanguagePairItem SelectedLanguagePairItem
    {
        get => _selectedLanguagePairItem;
        set
        {
            // Reassigning the same item skips the refresh. Statistics are refreshed before the
            // change notification is raised.
            if (_selectedLanguagePairItem != value)
            {
                _selectedLanguagePairItem = value;
                RefreshStatistics();
                RaisePropertyChanged(nameof(SelectedLanguagePairItem));
            }
        }
    }

    public IList<string> TableDisplayFormats
    {
        get => Get(() => TableDisplayFormats);
        set => Set(() => TableDisplayFormats, value);
    }

    public int SelectedIndexDisplayFormat
    {
        get => Get(() => SelectedIndexDisplayFormat);
        set
        {
            if (Set(() => SelectedIndexDisplayFormat, value))
            {
                UpdateStatisticsTable();
                UpdateChart();
            }
        }
    }

    [DependsUpon(nameof(SelectedIndexDisplayFormat))]
    public DisplayFormat SelectedDisplayFormat => (DisplayFormat)SelectedIndexDisplayFormat;

    public IList<string> ChartDiplayUnits
    {
        get => Get(() => ChartDiplayUnits);
        set => Set(() => ChartDiplayUnits, value);
    }

    public int SelectedIndexChartDisplayUnit
    {
        get => Get(() => SelectedIndexChartDisplayUnit);
        set
        {
            if (Set(() => SelectedIndexChartDisplayUnit, value))
            {
                // The table is rebuilt because its values depend on the unit as well as on the
                // format. A format change rebuilds the chart as well, once the format is numeric
                // again.
                UpdateStatisticsTable();
                UpdateChart();
            }
        }
    }

    public bool IsAnalysisStatisticsExpanded
    {
        get => Get(() => IsAnalysisStatisticsExpanded);
        set => Set(() => IsAnalysisStatisticsExpanded, value);
    }

    public DelegateCommand GotFocusCommand { get; }

    [DependsUpon(nameof(SelectedIndexChartDisplayUnit))]
    public DisplayUnit SelectedDisplayUnit => (DisplayUnit)SelectedIndexChartDisplayUnit;
    
    private void InitDisplayComboBoxes()
    {
        TableDisplayFormats = new List<string>
        {
            Garletor.TranslationStudio.Common.StringResources.StatisticsDisplayFormat_ShowNumber,
            Garletor.TranslationStudio.Common.StringResources.StatisticsDisplayFormat_ShowPercentage,
            Garletor.TranslationStudio.Common.StringResources.StatisticsDisplayFormat_ShowNumberAndPercentage
        };

        ChartDiplayUnits = new List<string>
        {
            Garletor.TranslationStudio.Common.StringResources.ConfirmationStatisticsChartControl_DisplayValue_Words,
            Garletor.TranslationStudio.Common.StringResources.ConfirmationStatisticsChartControl_DisplayValue_Characters,
            Garletor.TranslationStudio.Common.StringResources.ConfirmationStatisticsChartControl_DisplayValue_Segments
        };
    }

    private void OnSelectedFilesChangedEvent(SelectedFilesChangedEvent obj)
    {
        if (!IsSupportedProject)
        {
            return;
        }

        if (!obj.ProjectGuid.Equals(Project.Guid))
        {
            return;
        }

        var previousSelection = SelectedLanguagePairItem;
        // True only when something is selected and none of it is a source file.
        IsFileSelected = obj.SelectedFiles.Count != 0 && !obj.IsSourceFileSelected;

        // Files whose HasTargetLanguageFiles is set are dropped. If none remain, the list is empty
        // and the language combo is enabled again.
        TranslatableFiles = obj.SelectedFiles.OfType<ITranslatableFile>()
            .Where(tf => !tf.HasTargetLanguageFiles)
            .ToList();

        // Takes the pair whose target ISO matches the first selected file's language, ignoring
        // case. First needs such a pair, and the list is filled from the project's target
        // languages.
        SelectedLanguagePairItem = IsFileSelected
            ? LanguagePairItems.First(li => li.TargetIso.Equals(obj.SelectedFiles.First().Language.IsoAbbreviation,
                StringComparison.OrdinalIgnoreCase))
            : previousSelection;

        // Called explicitly because the setter refreshes only when the pair changes. If the pair
        // stays the same, a new set of files still needs new statistics.
        RefreshStatistics();
    }

    private void OnSelectedProjectChanged(SelectedProjectChangedEvent obj)
    {
        // Only the first selected project is used.
        Project = obj.SelectedProjects.First();

        if (IsSupportedProject)
        {
            UpdateLanguageSelectionList();
        }
    }

    private void UpdateLanguageSelectionList()
    {
        var previousSelection = SelectedLanguagePairItem;
        var targetLanguages = Project.TargetLanguages;
        var sourceLanguage = Project.SourceLanguage;

        // Only missing languages are added, matched by ISO ignoring case. Existing items keep
        // their identity, so the previous selection can still be found later.
        foreach (var language in targetLanguages)
        {
            if (!LanguagePairItems.Any(ls =>
                    ls.TargetIso.Equals(language.IsoAbbreviation, StringComparison.OrdinalIgnoreCase)))
            {
                LanguagePairItems.Add(new LanguagePairItem(sourceLanguage, language));
            }
        }

        var itemsToRemove = new List<LanguagePairItem>();
        // Skip(1) protects the aggregate entry, which has no target language to match.
        foreach (var language in LanguagePairItems.Skip(1))
        {
            if (!targetLanguages.Any(tl =>
                    tl.IsoAbbreviation.Equals(language.TargetIso, StringComparison.OrdinalIgnoreCase)))
            {
                itemsToRemove.Add(language);
            }
        }

        // Removals are collected first because changing the collection while enumerating it
        // throws.
        itemsToRemove.ForEach(lr => LanguagePairItems.Remove(lr));

        // Keeps the previous pair if its target ISO is still listed. Otherwise it falls back to
        // the aggregate entry; for example, when the selected language was removed from the
        // project, or nothing was selected yet.
        _selectedLanguagePairItem = !LanguagePairItems.Any(ls =>
            ls.TargetIso.Equals(previousSelection?.TargetIso, StringComparison.OrdinalIgnoreCase))
            ? LanguagePairItems.First()
            : previousSelection;

        RefreshStatistics();
        RaisePropertyChanged(nameof(SelectedLanguagePairItem));
    }

    private void RefreshStatistics()
    {
        // For example, with no qualifying files the project statistics are shown. With two files,
        // their two statistics are combined.
        if (IsLanguageSelectionEnabled)
        {
            UpdateProjectStatistics();
        }
        else
        {
            UpdateFileStatistics();
        }
    }

    private void UpdateProjectStatistics()
    {
        var allStatistics = new List<IAnalysisStatistics>();

        // The aggregate entry has no source language, so the statistics of all language directions
        // are merged into one.
        if (LanguageBase.IsNullOrInvalid(SelectedLanguagePairItem.SourceLanguage))
        {
            foreach (var ld in Project.LanguageDirections)
            {
                allStatistics.Add(Project.GetAnalysisStatistics(ld));
            }

            Statistics = _analysisStatisticModelsProvider.CreateCompoundAnalysisStatistics(allStatistics);
        }
        else
        {
            // Matched by target language only. If no direction matches, Statistics keeps its
            // previous value and the table does not change.
            var ld = Array.Find(Project.LanguageDirections,
                ld => LanguageBase.Equals(ld.TargetLanguage, SelectedLanguagePairItem.TargetLanguage));
            if (ld != null)
            {
                Statistics = Project.GetAnalysisStatistics(ld);
            }
        }
    }

    private void UpdateFileStatistics()
    {
        var allStatistics = new List<IAnalysisStatistics>();
        // Only reached when TranslatableFiles is non-empty, so at least one file's statistics is
        // combined.
        foreach (var tf in TranslatableFiles)
        {
            allStatistics.Add(tf.AnalysisStatistics);
        }

        Statistics = _analysisStatisticModelsProvider.CreateCompoundAnalysisStatistics(allStatistics);
    }

    private void UpdateStatisticsTable()
    {
        // Cleared before the null check so that a null Statistics leaves an empty table.
        AnalysisStatisticModels.Clear();

        if (Statistics == null)
        {
            return;
        }

        var table =
            _analysisStatisticModelsProvider.GetAnalysisStatisticModels(Statistics, SelectedDisplayUnit,
                SelectedDisplayFormat);
        table.ForEach(m => AnalysisStatisticModels.Add(m));
    }

    private void UpdateChart()
    {
        // Returns before Clear, so in percentage formats or above 13 rows the previous series and
        // colours are kept.
        if (Statistics == null || SelectedDisplayFormat != DisplayFormat.Numeric || AnalysisStatisticModels.Count > 13)
        {
            return;
        }

        ChartSeries.Clear();

        var newChartSeries = _pieChartHelper.GetAnalysisSeries(AnalysisStatisticModels);
        foreach (var series in newChartSeries)
        {
            ChartSeries.Add(series);
        }

        // Colours come from the helper after the series have been built from the current rows.
        ChartColors = _pieChartHelper.ChartColors;
    }

    private void OnAnalysisStatisticsExpandedEvent(AnalysisStatisticsExpanderSelectedEvent e)
    {
        // Events that are null, from an unsupported project or from another project's Guid are
        // ignored.
        if (e == null)
        {
            return;
        }

        if (!IsSupportedProject)
        {
            return;
        }

        if (!e.ProjectId.Equals(Project.Guid))
        {
            return;
        }

        IsAnalysisStatisticsExpanded = e.IsVisible;
    }

    private void OnGotFocus()
    {
        // Publishes this project's current expander state. Other views showing the same project
        // then take it over through OnAnalysisStatisticsExpandedEvent, and this instance receives
        // the same value back.
        _eventAggregator.Publish(new AnalysisStatisticsExpanderSelectedEvent(Project.Guid,
            IsAnalysisStatisticsExpanded));
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Does nothing here. Derived classes can override it to release their own resources when
    /// disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
    }
}
