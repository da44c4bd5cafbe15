using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.Repository;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// One language direction of a memory in the translation memory manager: what the manager's searches,
	/// imports and exports of it go through, with the named filters the user keeps for it in the manager's
	/// repository. Its filters start with the one that filters nothing (<see cref="EmptyNamedTmFilter"/>).
	/// It is opened for maintenance in a session of the manager's service (<see cref="MaintenanceSession"/>).
	/// </summary>
	internal class TranslationMemoryLanguageDirectionManagementObject : ITranslationMemoryLanguageDirectionManagementObject
	{
		private readonly ITranslationMemoryInfo _repositoryInfo;
		private readonly ITranslationMemoryRepository _repository;
		private readonly TranslationMemoryManagementService _service;
		private readonly List<INamedTmFilter> _filters = new List<INamedTmFilter>();
		private readonly Dictionary<INamedTmFilter, ITranslationMemoryNamedFilterInfo> _savedFilters = new Dictionary<INamedTmFilter, ITranslationMemoryNamedFilterInfo>();
		private INamedTmFilter _currentFilter;
		private string _filterSourceText;
		private string _filterTargetText;
		private bool _caseSensitiveTextSearch;
		private bool _allowRegularExpressionsInTextSearch;
		private bool _searchDuplicatesOnly;

		public TranslationMemoryLanguageDirectionManagementObject(ITranslationMemoryManagementObject translationMemoryManagementObject,
			ITranslationMemoryLanguageDirection languageDirection, ITranslationMemoryInfo repositoryInfo, ITranslationMemoryRepository repository,
			TranslationMemoryManagementService service)
		{
			_service = service;
			TranslationMemoryManagementObject = translationMemoryManagementObject;
			LanguageDirection = languageDirection;
			_repositoryInfo = repositoryInfo;
			_repository = repository;
			_filters.Add(new EmptyNamedTmFilter());
			LoadSavedFilters();
			_currentFilter = _filters[0];
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public event EventHandler CurrentFilterChanged;

		public event EventHandler AvailableFiltersChanged;

		public event EventHandler<RequireFilterUpdateEventArgs> RequireFilterUpdate;

		public ITranslationMemoryLanguageDirection LanguageDirection { get; }

		public LanguagePair LanguagePair => new LanguagePair(LanguageDirection.SourceLanguage, LanguageDirection.TargetLanguage);

		public ITranslationMemoryManagementObject TranslationMemoryManagementObject { get; }

		public ITranslationMemory TranslationMemory => LanguageDirection.TranslationProvider;

		/// <summary>
		/// "en-US -&gt; de-DE".
		/// </summary>
		public string ShortDescription => LanguagePair.SourceCultureName + " -> " + LanguagePair.TargetCultureName;

		/// <summary>
		/// The languages' names: "English (United States) - German (Germany)".
		/// </summary>
		public string LanguageDirectionDescription => LanguagePair.SourceCulture.DisplayName + " - " + LanguagePair.TargetCulture.DisplayName;

		public string Name => ShortDescription;

		public string Description => TranslationMemory.Name + ": " + LanguageDirectionDescription;

		/// <summary>
		/// The memory's URI with the direction as its fragment, so that each direction has its own.
		/// </summary>
		public Uri Uri => new Uri(TranslationMemory.Uri.AbsoluteUri + "#" + LanguagePair.SourceCultureName + "_" + LanguagePair.TargetCultureName);

		public Icon Icon => ImageResources.TranslationMemory;

		public ITranslationMemoryLanguageDirectionManagementObject MaintenanceObject => this;

		/// <summary>
		/// The manager's maintenance session of this direction, while it is open.
		/// </summary>
		public IMaintenanceSession CurrentMaintenanceSession => _service.MaintenanceSessions.FirstOrDefault(s => ReferenceEquals(s.TmLanguageDirectionManagementObject, this));

		public bool IsOpenForMaintenance => CurrentMaintenanceSession != null;

		/// <summary>
		/// Opens the direction in a maintenance session of the manager (or makes its open session the active one),
		/// which searches its first page.
		/// </summary>
		public void OpenForMaintenance()
		{
			_service.OpenMaintenanceSession(this);
		}

		/// <summary>
		/// Shows the import wizard for this language direction; true when it ran to the end.
		/// </summary>
		public bool Import(IWin32Window ownerWindow)
		{
			using (var wizard = new ImportWizardFactory().CreateWizard(new ImportWizardData(this)))
			{
				return wizard.ShowDialog(ownerWindow) == WizardDialogResult.Ok;
			}
		}

		/// <summary>
		/// Shows the export wizard for this language direction (its settings page, then the export); true when it ran
		/// to the end.
		/// </summary>
		public bool Export()
		{
			var wizard = StudioPluginManager.Resolve<IWizardBuilderFactory>().CreateBuilder()
				.SetConfiguration(new WizardConfiguration
				{
					Id = "TranslationMemoryExportWizard",
					Title = StringResources.TranslationMemoryExportWizard_Title,
					Width = 800,
					Height = 600,
					MinWidth = 650,
					MinHeight = 500,
					WindowIcon = ImageResources.Export.ToImageSource()
				})
				.AddPage<SettingsWizardPageView, SettingsWizardPageViewModel>()
				.AddJobPage<ExportingWizardPageViewModel>()
				.Build(new TmExportSharedWizardData(this));
			return wizard.ShowDialog() == true;
		}

		/// <summary>
		/// Shows the alignment wizard for this language direction (the documents, the alignment options, then the
		/// alignment and import); true when it ran to the end.
		/// </summary>
		public bool AlignTranslatedDocuments(IWin32Window ownerWindow)
		{
			var data = new AlignmentWizardData(this)
			{
				TranslationMemoryManagementService = GlobalServices.Context.GetService<ITranslationMemoryManagementService>()
			};
			using (var wizard = new AlignmentWizardFactory().CreateWizard(data))
			{
				return wizard.ShowDialog(ownerWindow) == WizardDialogResult.Ok;
			}
		}

		/// <summary>
		/// Shows the batch edit wizard for this language direction; true when it ran to the end.
		/// </summary>
		public bool BatchEdit(IWin32Window ownerWindow)
		{
			var data = new BatchEditWizardData(this, GlobalServices.Context.GetService<ITranslationMemoryManagementService>());
			using (var wizard = new BatchEditWizardFactory().CreateWizard(data))
			{
				return wizard.ShowDialog(ownerWindow) == WizardDialogResult.Ok;
			}
		}

		/// <summary>
		/// Shows the batch delete wizard for this language direction; true when it ran to the end.
		/// </summary>
		public bool BatchDelete(IWin32Window ownerWindow, ITranslationMemoryManagementService translationMemoryManagementService)
		{
			var data = new BatchDeleteWizardData(this, translationMemoryManagementService);
			using (var wizard = new BatchDeleteWizardFactory().CreateWizard(data))
			{
				return wizard.ShowDialog(ownerWindow) == WizardDialogResult.Ok;
			}
		}

		public string FilterSourceText
		{
			get { return _filterSourceText; }
			set { SetField(ref _filterSourceText, value, nameof(FilterSourceText)); }
		}

		public string FilterTargetText
		{
			get { return _filterTargetText; }
			set { SetField(ref _filterTargetText, value, nameof(FilterTargetText)); }
		}

		public bool CaseSensitiveTextSearch
		{
			get { return _caseSensitiveTextSearch; }
			set { SetField(ref _caseSensitiveTextSearch, value, nameof(CaseSensitiveTextSearch)); }
		}

		public bool AllowRegularExpressionsInTextSearch
		{
			get { return _allowRegularExpressionsInTextSearch; }
			set { SetField(ref _allowRegularExpressionsInTextSearch, value, nameof(AllowRegularExpressionsInTextSearch)); }
		}

		public bool SearchDuplicatesOnly
		{
			get { return _searchDuplicatesOnly; }
			set { SetField(ref _searchDuplicatesOnly, value, nameof(SearchDuplicatesOnly)); }
		}

		public IList<INamedTmFilter> AvailableFilters => _filters.AsReadOnly();

		public bool HasUserFilters => _filters.Any(f => !f.IsReadOnly);

		public INamedTmFilter CurrentFilter
		{
			get { return _currentFilter; }
			set
			{
				INamedTmFilter filter = value ?? _filters[0];
				if (ReferenceEquals(filter, _currentFilter))
				{
					return;
				}
				if (!_filters.Contains(filter))
				{
					throw new ArgumentException("The filter is not one of this language direction's filters.", nameof(value));
				}
				_currentFilter = filter;
				CurrentFilterChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool HasUnsavedFilters => _filters.Any(f => f.IsDirty);

		/// <summary>
		/// Keeps the filter in the repository (replacing what was kept for it) and saves the repository. Views
		/// that edit the filter are asked first to put their edits into it (<see cref="RequireFilterUpdate"/>); a
		/// view that reports an error stops the save.
		/// </summary>
		public void SaveFilter(INamedTmFilter toSave)
		{
			if (toSave.IsReadOnly)
			{
				return;
			}
			var args = new RequireFilterUpdateEventArgs(toSave);
			RequireFilterUpdate?.Invoke(this, args);
			if (args.HasError)
			{
				throw new InvalidOperationException(args.ErrorMessage);
			}
			if (_savedFilters.TryGetValue(toSave, out ITranslationMemoryNamedFilterInfo info))
			{
				info.Name = toSave.Name;
				info.FilterExpressionString = toSave.Expression?.ToString();
			}
			else
			{
				_savedFilters[toSave] = _repositoryInfo.Filters.Add(toSave.Name, LanguagePair, toSave.Expression?.ToString());
			}
			(toSave as NamedTmFilter)?.MarkSaved();
			_repository.Save();
		}

		public void SaveCurrentFilter()
		{
			SaveFilter(CurrentFilter);
		}

		public void SaveAllFilters()
		{
			foreach (INamedTmFilter filter in _filters.Where(f => f.IsDirty).ToList())
			{
				SaveFilter(filter);
			}
		}

		/// <summary>
		/// Takes back the edits since the filter was saved; a filter that was never saved has nothing to go back to.
		/// </summary>
		public void RevertFilterToSaved(INamedTmFilter toRevert)
		{
			(toRevert as NamedTmFilter)?.RevertToSaved();
		}

		/// <summary>
		/// A filter is valid when it has a name no other filter has and its expression names fields of the memory
		/// (or system fields) with values of their types.
		/// </summary>
		public bool IsFilterValid(INamedTmFilter filter, out string invalidMessage)
		{
			if (string.IsNullOrWhiteSpace(filter.Name))
			{
				invalidMessage = StringResources.NamedTmFilter_NameRequired;
				return false;
			}
			if (_filters.Any(f => !ReferenceEquals(f, filter) && string.Equals(f.Name, filter.Name, StringComparison.CurrentCultureIgnoreCase)))
			{
				invalidMessage = string.Format(StringResources.NamedTmFilter_NameNotUnique, filter.Name);
				return false;
			}
			try
			{
				filter.Expression?.Validate(TranslationMemory.FieldDefinitions, true);
			}
			catch (Exception ex)
			{
				invalidMessage = ex.Message;
				return false;
			}
			invalidMessage = null;
			return true;
		}

		public bool AreFiltersValid(out string invalidMessage)
		{
			foreach (INamedTmFilter filter in _filters.Where(f => !f.IsReadOnly))
			{
				if (!IsFilterValid(filter, out invalidMessage))
				{
					return false;
				}
			}
			invalidMessage = null;
			return true;
		}

		public void RemoveFilter(INamedTmFilter toRemove)
		{
			if (toRemove.IsReadOnly || !_filters.Remove(toRemove))
			{
				return;
			}
			if (_savedFilters.TryGetValue(toRemove, out ITranslationMemoryNamedFilterInfo info))
			{
				_repositoryInfo.Filters.Remove(info);
				_savedFilters.Remove(toRemove);
				_repository.Save();
			}
			if (ReferenceEquals(_currentFilter, toRemove))
			{
				CurrentFilter = _filters[0];
			}
			AvailableFiltersChanged?.Invoke(this, EventArgs.Empty);
		}

		public INamedTmFilter AddNewFilter(string name, FilterExpression expression, bool isDirty)
		{
			var filter = new NamedTmFilter(GetUniqueFilterName(name, null), expression) { IsDirty = isDirty };
			_filters.Add(filter);
			AvailableFiltersChanged?.Invoke(this, EventArgs.Empty);
			return filter;
		}

		public INamedTmFilter AddNewFilter()
		{
			return AddNewFilter(StringResources.NamedTmFilter_DefaultName, null, true);
		}

		/// <summary>
		/// The name itself when free, else the name with the first number from 2 that makes it free ("Filter 2").
		/// </summary>
		public string GetUniqueFilterName(string candidateName, IList<string> prevGeneratedUniqueNames)
		{
			bool IsTaken(string name) =>
				_filters.Any(f => string.Equals(f.Name, name, StringComparison.CurrentCultureIgnoreCase))
				|| (prevGeneratedUniqueNames != null && prevGeneratedUniqueNames.Any(n => string.Equals(n, name, StringComparison.CurrentCultureIgnoreCase)));

			string unique = candidateName;
			for (int number = 2; IsTaken(unique); number++)
			{
				unique = candidateName + " " + number.ToString(CultureInfo.CurrentCulture);
			}
			return unique;
		}

		private void LoadSavedFilters()
		{
			foreach (ITranslationMemoryNamedFilterInfo info in _repositoryInfo.Filters[LanguagePair])
			{
				FilterExpression expression = string.IsNullOrEmpty(info.FilterExpressionString)
					? null
					: FilterExpressionParser.Parse(info.FilterExpressionString, TranslationMemory.FieldDefinitions);
				var filter = new NamedTmFilter(info.Name, expression);
				filter.MarkSaved();
				_filters.Add(filter);
				_savedFilters[filter] = info;
			}
		}

		private void SetField<T>(ref T field, T value, string propertyName)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return;
			}
			field = value;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
