using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.UI.FlagsControls;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.ViewModel;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel
{
	/// <summary>
	/// The one-step new project page: the project's name and folder, the template or earlier project it is based on,
	/// its source and target languages and its files. Loading the page makes the project (so that files can be added
	/// to it) from what the wizard was given or the user picked last, else the default template; picking another
	/// template makes it anew, keeping the files; leaving the page gives the project the name, folder and languages
	/// the page holds.
	/// </summary>
	public class OneStepViewModel : ViewModelBase, IWizardPageViewModel
	{
		private readonly IProjectWizardData _projectWizardData;
		private readonly ProjectReferenceBrowser _projectReferenceBrowser;
		private readonly ProjectReferenceProvider _projectReferenceProvider;
		private readonly LocationBrowser _locationBrowser;
		private readonly DefaultProjectInfoGenerator _projectInfoGenerator;
		private readonly IMessageService _messageService;
		private readonly ProjectBuilder _projectBuilder;
		private readonly OneStepSettings _settings;
		private readonly IDirectory _directory;
		private readonly IEditorPreferences _editorPreferences;
		private ProjectReference _selectedProjectReference;
		private string _projectName;
		private string _location;
		private IFlag _selectedSourceLanguage;

		public OneStepViewModel(IProjectWizardData projectWizardData, SupportedFlagsList supportedProjectLanguages,
			ProjectReferenceBrowser projectReferenceBrowser, ProjectReferenceProvider projectReferenceProvider, LocationBrowser locationBrowser,
			DefaultProjectInfoGenerator projectInfoGenerator, IMessageService messageService, FilesViewModel filesViewModel,
			CustomLanguagesViewModel targetLanguages, ProjectBuilder projectBuilder, OneStepSettings settings, IDirectory directory,
			IEditorPreferences editorPreferences)
		{
			_projectWizardData = projectWizardData;
			SourceLanguages = supportedProjectLanguages.ToList();
			_projectReferenceBrowser = projectReferenceBrowser;
			_projectReferenceProvider = projectReferenceProvider;
			_locationBrowser = locationBrowser;
			_projectInfoGenerator = projectInfoGenerator;
			_messageService = messageService;
			Files = filesViewModel;
			TargetLanguages = targetLanguages;
			_projectBuilder = projectBuilder;
			_settings = settings;
			_directory = directory;
			_editorPreferences = editorPreferences;
			BrowseProjectReferenceCommand = new DelegateCommand(BrowseProjectReference);
			BrowseLocationCommand = new DelegateCommand(BrowseLocation);
			Filter = new TemplateFilterService();
		}

		public FilesViewModel Files { get; }

		public CustomLanguagesViewModel TargetLanguages { get; }

		public List<IFlag> SourceLanguages { get; }

		public IFlag SelectedSourceLanguage
		{
			get => _selectedSourceLanguage;
			set
			{
				if (_selectedSourceLanguage == value)
				{
					return;
				}
				_selectedSourceLanguage = value;
				RaisePropertyChanged(nameof(SelectedSourceLanguage));
			}
		}

		public ObservableCollection<ProjectReference> ProjectReferences { get; } = new ObservableCollection<ProjectReference>();

		/// <summary>
		/// The picker's selection: the one template or project the new project is based on.
		/// </summary>
		public ObservableCollection<object> SelectedProjectReferences { get; } = new ObservableCollection<object>();

		/// <summary>
		/// The template or project the project is based on; picking another makes the project anew from it, with
		/// the files added so far.
		/// </summary>
		public ProjectReference SelectedProjectReference
		{
			get => _selectedProjectReference;
			set
			{
				if (_selectedProjectReference == value || value == null)
				{
					return;
				}
				PreviousSelection = _selectedProjectReference;
				_selectedProjectReference = value;
				if (!SelectedProjectReferences.Contains(value))
				{
					SelectedProjectReferences.Clear();
					SelectedProjectReferences.Add(value);
				}
				RaisePropertyChanged(nameof(SelectedProjectReference));
				if (_projectWizardData.Project != null)
				{
					RemakeProject();
				}
			}
		}

		/// <summary>
		/// The template or project picked before the present one, which the picker goes back to when the user
		/// doesn't confirm a change.
		/// </summary>
		public ProjectReference PreviousSelection { get; set; }

		public TemplateFilterService Filter { get; }

		public string ProjectName
		{
			get => _projectName;
			set
			{
				if (_projectName == value)
				{
					return;
				}
				var followsName = string.Equals(_location, _locationBrowser.GetLocation(ParentFolder, _projectName), StringComparison.OrdinalIgnoreCase);
				_projectName = value;
				RaisePropertyChanged(nameof(ProjectName));
				if (followsName)
				{
					Location = _locationBrowser.GetLocation(ParentFolder, _projectName);
				}
			}
		}

		/// <summary>
		/// The project's folder; named after the project in the chosen folder until the user types another.
		/// </summary>
		public string Location
		{
			get => _location;
			set
			{
				if (_location == value)
				{
					return;
				}
				_location = value;
				RaisePropertyChanged(nameof(Location));
			}
		}

		public DelegateCommand BrowseProjectReferenceCommand { get; }

		public DelegateCommand BrowseLocationCommand { get; }

		public IValidationService ValidationService { get; private set; }

		private string ParentFolder => string.IsNullOrEmpty(_location) ? null : System.IO.Path.GetDirectoryName(_location.TrimEnd('\\', '/'));

		private Language SourceLanguage => _selectedSourceLanguage == null ? null : new Language(_selectedSourceLanguage.IsoCode);

		/// <summary>
		/// Makes the wizard's project from what the wizard was given (a template or project file, a name), else what
		/// the user picked last, else the default template.
		/// </summary>
		public void Load()
		{
			ProjectReferences.Clear();
			foreach (var reference in _projectReferenceProvider.GetProjectReferences())
			{
				ProjectReferences.Add(reference);
			}
			var selected = _projectReferenceProvider.Find(ProjectReferences, _projectWizardData.SelectedProjectTemplate)
				?? _projectReferenceProvider.Find(ProjectReferences, _projectWizardData.SelectedReferenceProject)
				?? FindOrOpen(_projectWizardData.SelectedProjectTemplate ?? _projectWizardData.SelectedReferenceProject)
				?? _projectReferenceProvider.Find(ProjectReferences, _settings.LastProjectReference)
				?? _projectReferenceProvider.GetDefault(ProjectReferences);
			_selectedProjectReference = selected;
			if (selected != null)
			{
				SelectedProjectReferences.Add(selected);
			}

			var parentFolder = string.IsNullOrEmpty(_settings.LastLocation) ? null : _settings.LastLocation;
			_projectName = string.IsNullOrWhiteSpace(_projectWizardData.ProjectName)
				? _projectInfoGenerator.GenerateProjectName(_locationBrowser.GetLocation(parentFolder, string.Empty))
				: _projectWizardData.ProjectName;
			_location = _locationBrowser.GetLocation(parentFolder, _projectName);

			var sourceLanguage = selected?.DefaultSourceLanguage ?? _editorPreferences?.TranslatableDocumentEditorSettings.DefaultSourceLanguage;
			_selectedSourceLanguage = SourceLanguages.FirstOrDefault(flag => sourceLanguage != null && flag.IsoCode == sourceLanguage.IsoAbbreviation);
			TargetLanguages.SetSelectedTargetLanguages(_projectBuilder.GetDefaultTargetLanguages(selected));

			MakeProject();
			RaisePropertyChanged(nameof(ProjectName));
			RaisePropertyChanged(nameof(Location));
			RaisePropertyChanged(nameof(SelectedSourceLanguage));
			RaisePropertyChanged(nameof(SelectedProjectReference));
		}

		/// <summary>
		/// The name, folder, base and languages must be valid and the project must have files to translate.
		/// </summary>
		public bool Validate()
		{
			return ValidationService.Validate(_location, _projectName, _selectedProjectReference, SourceLanguage, TargetLanguages.GetSelectedTargetLanguages())
				&& ValidationService.IsValidTranslatableFiles();
		}

		/// <summary>
		/// Gives the project the page's name, folder and languages, and remembers the user's choices.
		/// </summary>
		public void Save()
		{
			var targetLanguages = TargetLanguages.GetSelectedTargetLanguages();
			_projectBuilder.Update(_projectWizardData.Project, _projectName, _location, SourceLanguage, targetLanguages);
			_projectWizardData.ProjectName = _projectWizardData.Project.Name;
			_settings.LastProjectReference = _selectedProjectReference?.FilePath;
			_settings.LastLocation = ParentFolder;
			new RecentlyUsedLanguagesSettings().AddLanguages(new[] { SourceLanguage }.Concat(targetLanguages));
		}

		public void ClearErrors()
		{
		}

		public void Dispose()
		{
			Files.Dispose();
		}

		/// <summary>
		/// Makes the project in a folder of its own under the system's temporary folder until the page is left, so
		/// that the folder the user picks is still empty when the project moves there.
		/// </summary>
		private void MakeProject()
		{
			var workFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "NewProject", Guid.NewGuid().ToString("N"));
			_projectWizardData.Project = _projectBuilder.Build(_projectName, workFolder, _selectedProjectReference, SourceLanguage,
				TargetLanguages.GetSelectedTargetLanguages());
			ValidationService = new ValidationService(_projectWizardData.Project, _messageService, _directory);
			_projectWizardData.SelectedProjectTemplate = _selectedProjectReference?.Template?.FilePath;
			_projectWizardData.SelectedReferenceProject = _selectedProjectReference?.Project?.ProjectFilePath;
		}

		private void RemakeProject()
		{
			var backup = Files.FileDataController.BackupProjectFiles();
			var oldProject = _projectWizardData.Project;
			if (_selectedProjectReference.DefaultSourceLanguage != null)
			{
				_selectedSourceLanguage = SourceLanguages.FirstOrDefault(flag => flag.IsoCode == _selectedProjectReference.DefaultSourceLanguage.IsoAbbreviation) ?? _selectedSourceLanguage;
				RaisePropertyChanged(nameof(SelectedSourceLanguage));
			}
			TargetLanguages.SetSelectedTargetLanguages(_projectBuilder.GetDefaultTargetLanguages(_selectedProjectReference));
			MakeProject();
			oldProject.Delete();
			Files.FileDataController.ChangeProject(_projectWizardData.Project);
			Files.FileDataController.RestoreBackedUpFiles(backup);
		}

		private ProjectReference FindOrOpen(string filePath)
		{
			if (string.IsNullOrEmpty(filePath))
			{
				return null;
			}
			var configuration = _projectReferenceBrowser.Open(filePath);
			if (configuration == null)
			{
				return null;
			}
			var reference = _projectReferenceProvider.CreateProjectReference(configuration);
			ProjectReferences.Add(reference);
			return reference;
		}

		private void BrowseProjectReference()
		{
			var configuration = _projectReferenceBrowser.Browse();
			if (configuration == null)
			{
				return;
			}
			var reference = _projectReferenceProvider.Find(ProjectReferences, (configuration as Garletor.ProjectApi.IProjectTemplate)?.FilePath ?? (configuration as Garletor.ProjectApi.IProject)?.ProjectFilePath)
				?? _projectReferenceProvider.CreateProjectReference(configuration);
			if (!ProjectReferences.Contains(reference))
			{
				ProjectReferences.Add(reference);
			}
			SelectedProjectReference = reference;
		}

		private void BrowseLocation()
		{
			var location = _locationBrowser.Browse(_location);
			if (location != null)
			{
				Location = location;
			}
		}
	}
}
