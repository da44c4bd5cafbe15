/*
 * Shows confirmation statistics for the selected project as a table and a pie chart, either for
 * the whole project or for the selected files. Event subscriptions made in the constructor drive
 * it: a project change rebuilds the language list, a file selection change updates the file list
 * and the language, and both end in RefreshStatistics. RefreshStatistics combines per-direction or
 * per-file statistics through the models provider into Statistics. The Statistics setter rebuilds
 * the table and then the chart from the table rows. The expander state is shared through a
 * published event.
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
using Garletor.TranslationStudio.UI;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.ViewModel.Statistics;

public class ConfirmationStatisticsViewModel : ViewModelBase, IConfirmationStatisticsViewModel, IDisposable
{
	private readonly IPieChartHelper _pieChartHelper;

	private readonly IManagerCommandsService _managerCommandsService;

	private readonly IConfirmationStatisticModelsProvider _confirmationModelsProvider;

	private readonly IEventAggregator _eventAggregator;

	/// <summary>
	/// UpdateLanguageSelectionList writes this field directly, skipping the setter's equality
	/// check.
	/// </summary>
	private LanguageItem _selectedLanguageItem;

	public IProject Project { get; set; }

	public ObservableCollection<DataItem> ChartSeries { get; set; }

	public string ChartColors
	{
		get
		{
			return Get(() => ChartColors);
		}
		set
		{
			Set(() => ChartColors, value);
		}
	}

	public IList<ITranslatableFile> TranslatableFiles
	{
		get
		{
			return Get(() => TranslatableFiles);
		}
		set
		{
			Set(() => TranslatableFiles, value);
		}
	}

	/// <summary>
	/// The same instance is always cleared and refilled rather than replaced; UpdateChart reads its
	/// rows.
	/// </summary>
	public ObservableCollection<ConfirmationStatisticModel> ConfirmationStatisticModels { get; }

	public ObservableCollection<LanguageItem> LanguageSelectionItems
	{
		get
		{
			return Get(() => LanguageSelectionItems);
		}
		set
		{
			Set(() => LanguageSelectionItems, value);
		}
	}

	public LanguageItem SelectedLanguage
	{
		get
		{
			return _selectedLanguageItem;
		}
		set
		{
			// Only a different item raises the notification and refreshes; assigning the current
			// item again does nothing.
			if (_selectedLanguageItem != value)
			{
				_selectedLanguageItem = value;
				RaisePropertyChanged("SelectedLanguage");
				RefreshStatistics();
			}
		}
	}

	/// <summary>
	/// Project-wide mode holds while no untargeted translatable file is selected; any such file
	/// switches RefreshStatistics to file statistics and disables the language choice.
	/// </summary>
	[DependsUpon("TranslatableFiles")]
	public bool IsLanguageSelectionEnabled => !TranslatableFiles.Any();

	public bool IsFileSelected
	{
		get
		{
			return Get(() => IsFileSelected);
		}
		set
		{
			Set(() => IsFileSelected, value);
		}
	}

	public IList<string> TableDisplayFormats
	{
		get
		{
			return Get(() => TableDisplayFormats);
		}
		set
		{
			Set(() => TableDisplayFormats, value);
		}
	}

	public int SelectedIndexDisplayFormat
	{
		get
		{
			return Get(() => SelectedIndexDisplayFormat);
		}
		set
		{
			// Rebuilds only when Set returns true. The table is filled before the chart because
			// UpdateChart reads ConfirmationStatisticModels.
			if (Set(() => SelectedIndexDisplayFormat, value))
			{
				UpdateStatisticsTable();
				UpdateChart();
			}
		}
	}

	/// <summary>
	/// The combo index is cast straight to the enum, so the list order built in
	/// InitDisplayComboBoxes must follow DisplayFormat's numeric order.
	/// </summary>
	[DependsUpon("SelectedIndexDisplayFormat")]
	public DisplayFormat SelectedDisplayFormat => (DisplayFormat)SelectedIndexDisplayFormat;

	[DependsUpon("SelectedDisplayFormat")]
	public string TableName
	{
		get
		{
			return SelectedDisplayFormat switch
			{
				DisplayFormat.Count => StringResources.ConfirmationStatistics_Table_Count, 
				DisplayFormat.Percent => StringResources.ConfirmationStatistics_Table_Percentage, 
				DisplayFormat.CountAndPercent => StringResources.ConfirmationStatistics_Table_CountAndPercentage, 
				_ => string.Empty, 
			};
		}
	}

	public IList<string> ChartDiplayUnits
	{
		get
		{
			return Get(() => ChartDiplayUnits);
		}
		set
		{
			Set(() => ChartDiplayUnits, value);
		}
	}

	public int SelectedIndexChartDisplayUnit
	{
		get
		{
			return Get(() => SelectedIndexChartDisplayUnit);
		}
		set
		{
			// Unlike the format setter, this rebuilds the chart even when the index is unchanged.
			Set(() => SelectedIndexChartDisplayUnit, value);
			UpdateChart();
		}
	}

	/// <summary>
	/// Same index-to-enum cast as the display format, tied to the order of ChartDiplayUnits.
	/// </summary>
	[DependsUpon("SelectedIndexChartDisplayUnit")]
	public DisplayUnit SelectedDisplayUnit => (DisplayUnit)SelectedIndexChartDisplayUnit;

	public IConfirmationStatistics Statistics
	{
		get
		{
			return Get(() => Statistics);
		}
		set
		{
			if (Set(() => Statistics, value))
			{
				UpdateStatisticsTable();
				UpdateChart();
			}
		}
	}

	public string PartialStatisticsMessage => StringResources.FileConfirmationStatisticsViewPartViewPartControl_PartialStatisticsMessage;

	[DependsUpon("Statistics")]
	public bool IsPartialStatisticsMessageVisible
	{
		get
		{
			if (Statistics != null)
			{
				return Statistics.Status == ValueStatus.Partial;
			}
			return false;
		}
	}

	/// <summary>
	/// Depends on Project, so the event handlers check it before reading Project.Guid.
	/// </summary>
	public bool IsSupportedProject => _managerCommandsService.IsProjectSupported(Project);

	public bool IsConfirmationStatisticsExpanded
	{
		get
		{
			return Get(() => IsConfirmationStatisticsExpanded);
		}
		set
		{
			Set(() => IsConfirmationStatisticsExpanded, value);
		}
	}

	public DelegateCommand GotFocusCommand { get; }

	public ConfirmationStatisticsViewModel(IManagerCommandsService managerCommandsService, IEventAggregator eventAggregator, IConfirmationStatisticModelsProvider confirmationModelsProvider, IPieChartHelper pieChartHelper)
	{
		_managerCommandsService = managerCommandsService;
		_confirmationModelsProvider = confirmationModelsProvider;
		_pieChartHelper = pieChartHelper;
		_eventAggregator = eventAggregator;
		_eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
		_eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChangedEvent);
		_eventAggregator.GetEvent<ConfirmationStatisticsExpanderSelectedEvent>().Subscribe(OnConfirmationStatisticsExpandedEvent);
		// The leading entry is built from null. The pruning in UpdateLanguageSelectionList skips
		// it, and when it is selected UpdateProjectStatistics gathers every direction.
		LanguageSelectionItems = new ObservableCollection<LanguageItem> { new LanguageItem(null) };
		TranslatableFiles = new List<ITranslatableFile>();
		ConfirmationStatisticModels = new ObservableCollection<ConfirmationStatisticModel>();
		ChartSeries = new ObservableCollection<DataItem>();
		GotFocusCommand = new DelegateCommand(OnGotFocus);
		InitDisplayComboBoxes();
	}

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
		// Events for another project, or arriving while the project is unsupported, are ignored.
		if (IsSupportedProject && obj.ProjectGuid.Equals(Project.Guid))
		{
			LanguageItem selectedLanguage = SelectedLanguage;
			// File mode requires at least one selected file and no source file among them.
			IsFileSelected = obj.SelectedFiles.Count != 0 && !obj.IsSourceFileSelected;
			// Only translatable files without target language files count; if none remain,
			// RefreshStatistics falls back to project statistics.
			TranslatableFiles = (from tf in obj.SelectedFiles.OfType<ITranslatableFile>()
				where !tf.HasTargetLanguageFiles
				select tf).ToList();
			// With files selected, the language comes from the first selected file's ISO
			// abbreviation, and First throws if no listed item matches. The setter refreshes only
			// on change, so the explicit refresh covers an unchanged language and a changed file
			// list.
			SelectedLanguage = (IsFileSelected ? LanguageSelectionItems.First((LanguageItem li) => li.IsoAbbreviation.Equals(obj.SelectedFiles.First().Language.IsoAbbreviation, StringComparison.OrdinalIgnoreCase)) : selectedLanguage);
			RefreshStatistics();
		}
	}

	private void OnSelectedProjectChanged(SelectedProjectChangedEvent obj)
	{
		// Only the first selected project is used; an empty selection makes First throw.
		Project = obj.SelectedProjects.First();
		if (IsSupportedProject)
		{
			UpdateLanguageSelectionList();
		}
	}

	/// <summary>
	/// Adds each target language not yet listed, then removes listed ones no longer targeted,
	/// keeping the leading entry through Skip(1).
	/// </summary>
	private void UpdateLanguageSelectionList()
	{
		Language[] targetLanguages = Project.TargetLanguages;
		foreach (Language language in targetLanguages)
		{
			if (!LanguageSelectionItems.Any((LanguageItem ls) => ls.IsoAbbreviation.Equals(language.IsoAbbreviation, StringComparison.OrdinalIgnoreCase)))
			{
				LanguageSelectionItems.Add(new LanguageItem(language));
			}
		}
		// Removals are collected first, because removing from LanguageSelectionItems while
		// enumerating it would throw.
		List<LanguageItem> languagesNoLongerTargeted = new List<LanguageItem>();
		foreach (LanguageItem listedLanguage in LanguageSelectionItems.Skip(1))
		{
			if (!targetLanguages.Any((Language tl) => tl.IsoAbbreviation.Equals(listedLanguage.IsoAbbreviation, StringComparison.OrdinalIgnoreCase)))
			{
				languagesNoLongerTargeted.Add(listedLanguage);
			}
		}
		languagesNoLongerTargeted.ForEach(delegate(LanguageItem lr)
		{
			LanguageSelectionItems.Remove(lr);
		});
		LanguageItem previousSelection = SelectedLanguage;
		// Keeps the previous selection if an item with the same ISO abbreviation remains, else
		// falls back to the leading entry. The field is written directly, so the notification and
		// refresh below run even when the item is unchanged.
		_selectedLanguageItem = (LanguageSelectionItems.Any((LanguageItem ls) => ls.IsoAbbreviation.Equals(previousSelection?.IsoAbbreviation, StringComparison.OrdinalIgnoreCase)) ? previousSelection : LanguageSelectionItems.First());
		RaisePropertyChanged("SelectedLanguage");
		RefreshStatistics();
	}

	private void RefreshStatistics()
	{
		if (IsLanguageSelectionEnabled)
		{
			UpdateProjectStatistics();
		}
		else
		{
			UpdateFileStatistics();
		}
	}

	/// <summary>
	/// With no usable language selected, the statistics of every language direction are gathered.
	/// Otherwise only the direction whose target equals the selected language is gathered, and the
	/// list stays empty if none matches.
	/// </summary>
	private void UpdateProjectStatistics()
	{
		List<IConfirmationStatistics> list = new List<IConfirmationStatistics>();
		if (SelectedLanguage == null || LanguageBase.IsNullOrInvalid(SelectedLanguage.Language))
		{
			ILanguageDirection[] languageDirections = Project.LanguageDirections;
			foreach (ILanguageDirection languageDirection in languageDirections)
			{
				list.Add(Project.GetConfirmationStatistics(languageDirection));
			}
		}
		else
		{
			ILanguageDirection selectedLanguageDirection = Array.Find(Project.LanguageDirections, (ILanguageDirection ld) => LanguageBase.Equals(ld.TargetLanguage, SelectedLanguage.Language));
			if (selectedLanguageDirection != null)
			{
				list.Add(Project.GetConfirmationStatistics(selectedLanguageDirection));
			}
		}
		// Assigning Statistics triggers the table and chart rebuild through its setter.
		Statistics = _confirmationModelsProvider.CreateCompoundStatistics(list);
	}

	private void UpdateFileStatistics()
	{
		List<IConfirmationStatistics> list = new List<IConfirmationStatistics>();
		// Each file contributes its own confirmation statistics to the combined result.
		foreach (ITranslatableFile translatableFile in TranslatableFiles)
		{
			list.Add(translatableFile.ConfirmationStatistics);
		}
		Statistics = _confirmationModelsProvider.CreateCompoundStatistics(list);
	}

	private void UpdateStatisticsTable()
	{
		// Cleared first, so null statistics leave an empty table.
		ConfirmationStatisticModels.Clear();
		if (Statistics == null)
		{
			return;
		}
		List<ConfirmationStatisticModel> confirmationStatisticModels = _confirmationModelsProvider.GetConfirmationStatisticModels(Statistics, SelectedDisplayFormat);
		confirmationStatisticModels.ForEach(delegate(ConfirmationStatisticModel m)
		{
			ConfirmationStatisticModels.Add(m);
		});
	}

	private void UpdateChart()
	{
		// The chart is rebuilt only in Count format; in the percentage formats the previous series
		// stays as it was.
		if (Statistics != null && SelectedDisplayFormat == DisplayFormat.Count)
		{
			ChartSeries.Clear();
			List<DataItem> confirmationSeries = _pieChartHelper.GetConfirmationSeries(ConfirmationStatisticModels, SelectedDisplayUnit);
			foreach (DataItem item in confirmationSeries)
			{
				ChartSeries.Add(item);
			}
			// Colors are read after the series is built, so they belong to the new series.
			ChartColors = _pieChartHelper.ChartColors;
		}
	}

	private void OnConfirmationStatisticsExpandedEvent(ConfirmationStatisticsExpanderSelectedEvent e)
	{
		// Events with a null payload, or for another project, leave the expander state as it is.
		if (e != null && IsSupportedProject && e.ProjectId.Equals(Project.Guid))
		{
			IsConfirmationStatisticsExpanded = e.IsVisible;
		}
	}

	private void OnGotFocus()
	{
		// Publishes this project's current expander state so that views subscribed for the same
		// project can align with it.
		_eventAggregator.Publish(new ConfirmationStatisticsExpanderSelectedEvent(Project.Guid, IsConfirmationStatisticsExpanded));
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Holds no resources; subclasses may override this to release their own.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
	}
}
