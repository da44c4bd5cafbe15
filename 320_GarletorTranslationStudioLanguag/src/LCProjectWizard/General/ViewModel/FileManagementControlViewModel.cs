using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.Platform.UI.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Service;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.ViewModel
{
	/// <summary>
	/// The project's files on the general page: files browsed or dropped are checked against the project's languages
	/// (a bilingual file's languages are read) and added as translatable files; a file whose languages the project must
	/// take changes the project's languages.
	/// </summary>
	public class FileManagementControlViewModel : ViewModelBase, IFileManager
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IFilesLanguageService _filesLanguageService;
		private readonly IMessageService _messageService;

		public FileManagementControlViewModel(IEventAggregator eventAggregator, IFilesLanguageService filesLanguageService,
			IDispatcherService dispatcherService, IMessageService messageService)
		{
			_eventAggregator = eventAggregator;
			_filesLanguageService = filesLanguageService;
			_messageService = messageService;
			RemoveFilesCommand = new DelegateCommand(RemoveSelectedFiles);
		}

		public ICommand AddFileCommand { get; set; }

		public ICommand DragDropCommand { get; set; }

		public DelegateCommand RemoveFilesCommand { get; }

		public ObservableImmutableList<File> Files { get; } = new ObservableImmutableList<File>();

		/// <summary>
		/// The project's languages and the file types of its file type configuration, as the general page has them.
		/// </summary>
		public Language ProjectSourceLanguage { get; set; }

		public List<Language> ProjectTargetLanguages { get; set; } = new List<Language>();

		public List<FileTypeSetting> FileTypeSettings { get; set; }

		public bool AddFiles(List<string> paths)
		{
			var newFiles = paths.Select(path => new File(path) { Usage = FileRole.Translatable })
				.Where(file => !Files.Contains(file)).ToList();
			if (newFiles.Count == 0)
			{
				return false;
			}

			var filesState = Files.Count > 0 ? FilesState.NewFilesAdded | FilesState.HasExistingFiles : FilesState.NewFilesAdded;
			var result = _filesLanguageService.ProcessFiles(newFiles, filesState, ProjectSourceLanguage, ProjectTargetLanguages, FileTypeSettings);
			ShowMessages(result);

			foreach (var file in result.AddedFiles)
			{
				Files.Add(file);
			}

			if (result.RequiresLanguageUpdates)
			{
				_eventAggregator.Publish(new ProjectLanguagesChangedEvent
				{
					SourceLanguage = new List<Language> { result.UpdatedSourceLanguage },
					TargetLanguages = result.UpdatedTargetLanguages
				});
			}

			_eventAggregator.Publish(new ProjectFilesChangedEvent { Files = Files });
			return result.AddedFiles.Count > 0;
		}

		/// <summary>
		/// False, with the user told why, when a bilingual file's languages are not the project's.
		/// </summary>
		public bool Validate()
		{
			var languagesMatch = _filesLanguageService.CheckForMissmatchedLanguages(ProjectSourceLanguage, ProjectTargetLanguages, out var result);
			ShowMessages(result);
			return languagesMatch;
		}

		private void RemoveSelectedFiles()
		{
			var selectedFiles = Files.Where(file => file.IsSelected).ToList();
			foreach (var file in selectedFiles)
			{
				Files.Remove(file);
			}

			_filesLanguageService.RemoveFiles(selectedFiles);
			_eventAggregator.Publish(new ProjectFilesChangedEvent { Files = Files });
		}

		private void ShowMessages(FileScannerResult result)
		{
			foreach (var message in result.Messages)
			{
				_messageService.ShowWarning(message.Item2, message.Item1);
			}
			result.Messages.Clear();
		}
	}
}
