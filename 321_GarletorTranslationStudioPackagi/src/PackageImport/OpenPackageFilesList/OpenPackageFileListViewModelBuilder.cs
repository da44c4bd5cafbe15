/*
 * Builds the view model for the package-import file list from the wizard data and the injected
 * services. The constructor only stores its dependencies. Each call to
 * GetPackageFilesListViewModel creates a new project folder service and a new language list, while
 * reusing the same injected services.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.Packaging.PackageImport.OpenPackageFilesList
{
	public class OpenPackageFileListViewModelBuilder
	{
		private readonly IOpenPackageWizardData _openPackageWizardData;
		private readonly IEventAggregator _eventAggregator;
		private readonly IMessageService _messageService;
		private readonly IJobService _jobService;
		private readonly IEditorPreferences _editorPreferneces;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IUserSettingsService _userSettingsService;
		private readonly IHelpService _helpService;

		public OpenPackageFileListViewModelBuilder(IOpenPackageWizardData openPackageWizardData,
			IEventAggregator eventAggregator, IMessageService messageService, IJobService jobService,
			IEditorPreferences editorPreferneces, IExceptionHandlingService exceptionHandlingService,
			IUserSettingsService userSettingsService, IHelpService helpService)
		{
			_openPackageWizardData = openPackageWizardData;
			_eventAggregator = eventAggregator;
			_messageService = messageService;
			_jobService = jobService;
			_editorPreferneces = editorPreferneces;
			_exceptionHandlingService = exceptionHandlingService;
			_userSettingsService = userSettingsService;
			_helpService = helpService;
		}

		/// <summary>
		/// PackageProject must be set before this is called, because GetProjectLanguageItems reads
		/// its languages and would throw a NullReferenceException on null.
		/// </summary>
		public IOpenPackageFilesListViewModel GetPackageFilesListViewModel()
		{
			var projectFileService = new ProjectFolderService(_openPackageWizardData.PackageProject,
				new ManualTasksFileData(_openPackageWizardData), _eventAggregator);

			var projectLanguageItems = GetProjectLanguageItems();

			return new OpenPackageFilesListViewModel(projectFileService, _eventAggregator,
				_messageService, _jobService, _editorPreferneces, _exceptionHandlingService,
				_userSettingsService, _helpService, projectLanguageItems);
		}

		private IList<LanguageItem> GetProjectLanguageItems()
		{
			// The source language is added first so it heads the list, ahead of the targets.
			var templateLanguages = new List<Language>
			{
				_openPackageWizardData.PackageProject.SourceLanguage
			};

			// Distinct applies only to the targets, since the source was added separately. For
			// targets [de, fr, de] the list becomes [source, de, fr].
			templateLanguages.AddRange(_openPackageWizardData.PackageProject.TargetLanguages.Distinct());

			var viewModel = new SelectableSupportedFlagsList(templateLanguages);

			// Copies the flags into a concrete list once, before the projection.
			var selectableFlags = new List<ISelectableFlag>(viewModel);

			// Wraps each flag in a LanguageItem, keeping the list order.
			return selectableFlags.Select(selectableFlag => new LanguageItem(selectableFlag)).ToList();
		}
	}
}
