using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;
using ProjectFile = Garletor.TranslationStudio.Common.AddFilesControl.ProjectFile;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Controllers
{
	/// <summary>
	/// The files of the one-step wizard's project: the files page's data over the wizard's project, files added
	/// through the add files job (with the files and folders the wizard was started with added once the page is
	/// loaded), merged, backed up and restored when the project is made again from another template.
	/// </summary>
	public class ProjectFileDataController : AbstractProjectFileDataController, IProjectFileDataController
	{
		private readonly IProjectWizardData _projectWizardData;
		private readonly IFile _fileWrapper;
		private readonly IDirectory _directoryWrapper;
		private readonly ILogger _logger;
		private readonly IStudioTelemetryRegistrationService _studioTelemetryRegistrationService;
		private readonly IDisposable _removeFileFromMergedFileEvent;

		public ProjectFileDataController(IProjectWizardData projectWizardData, IEventAggregator eventAggregator, IMessageService messageService,
			IDispatcherService dispatcherService, IFile fileWrapper, IAddFilesOrchestrator addFilesOrchestrator, IDirectory directoryWrapper,
			ILoggerFactory loggerFactory, IStudioTelemetryRegistrationService studioTelemetryRegistrationService)
			: base(eventAggregator, messageService, directoryWrapper)
		{
			_projectWizardData = projectWizardData;
			DispatcherService = dispatcherService;
			_fileWrapper = fileWrapper;
			AddFilesOrchestrator = addFilesOrchestrator;
			_directoryWrapper = directoryWrapper;
			_logger = loggerFactory?.CreateLogger<ProjectFileDataController>();
			_studioTelemetryRegistrationService = studioTelemetryRegistrationService;
			// A merged file's row of any open wizard asks for the child selected under it to be taken out; this wizard takes out its own project's only.
			_removeFileFromMergedFileEvent = eventAggregator.GetEvent<RemoveFileFromMergedFileEvent>()
				.Subscribe(e => RemoveFileFromMergedFile(e.ProjectFile?.File));
		}

		public IDispatcherService DispatcherService { get; }

		/// <summary>
		/// Adds the files and folders to the folder through the add files job.
		/// </summary>
		public override bool AddFiles(Folder parentFolder, List<string> paths)
		{
			if (FileData == null || paths == null || paths.Count == 0)
			{
				return false;
			}
			var added = AddFilesOrchestrator.ExecuteAddFilesOperation(parentFolder ?? FileData.GetRootFolders()[0], paths, FileData);
			if (added)
			{
				_studioTelemetryRegistrationService?.RecordAddFilesToProjectTelemetry(paths.Count, Api.Common.AddFilesOption.AddAndRunBatchTasks);
			}
			return added;
		}

		/// <summary>
		/// Takes the wizard's project: its file data, with the files and folders the wizard was started with.
		/// </summary>
		public override void OnLoaded()
		{
			ChangeProject(_projectWizardData.Project);
			var paths = _projectWizardData.DropFiles.Concat(_projectWizardData.AddFiles).Concat(_projectWizardData.AddFolders).Distinct().ToList();
			_projectWizardData.DropFiles.Clear();
			_projectWizardData.AddFiles.Clear();
			_projectWizardData.AddFolders.Clear();
			if (paths.Count > 0)
			{
				AddFiles(FileData.GetRootFolders()[0], paths);
			}
		}

		public void MergeProjectFiles(List<ProjectFile> projectFiles)
		{
			var files = projectFiles?.Select(file => file.File).OfType<ITranslatableFile>().ToArray();
			if (files == null || files.Length < 2)
			{
				return;
			}
			try
			{
				FileData.MergeFiles(files, Path.GetFileNameWithoutExtension(files[0].Filename), SelectedFolder);
			}
			catch (ProjectApiException e)
			{
				MessageService.ShowError(e.Message);
			}
		}

		public void RemoveFileFromMergedFile(IProjectFile projectFile)
		{
			if (projectFile is ITranslatableFile translatableFile && translatableFile.Project == Project)
			{
				FileData.RemoveFileFromMergedFile(translatableFile);
			}
		}

		public override void OnDispose(bool disposing)
		{
			_removeFileFromMergedFileEvent.Dispose();
			base.OnDispose(disposing);
		}

		/// <summary>
		/// Copies the project's source files, in their folders, to a new temporary folder, whose path it returns.
		/// </summary>
		public string BackupProjectFiles()
		{
			var temporaryLocation = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			_directoryWrapper.CreateDirectory(temporaryLocation);
			if (Project == null)
			{
				return temporaryLocation;
			}
			foreach (var file in Project.GetProjectFiles(Project.SourceLanguage).Where(file => _fileWrapper.Exists(file.LocalFilePath)))
			{
				var copy = Path.Combine(temporaryLocation, file.PathInProject ?? string.Empty, file.Filename);
				_directoryWrapper.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(file.LocalFilePath, copy);
			}
			return temporaryLocation;
		}

		/// <summary>
		/// Adds the backed-up files to the project, each in its folder, and deletes the backup.
		/// </summary>
		public void RestoreBackedUpFiles(string temporaryLocation)
		{
			if (!_directoryWrapper.Exists(temporaryLocation))
			{
				return;
			}
			var files = _directoryWrapper.GetAllFiles(temporaryLocation)
				.ToDictionary(path => path, path => FolderFor(Path.GetDirectoryName(path).Substring(temporaryLocation.Length)));
			if (files.Count > 0)
			{
				FileData.AddFiles(files, new List<string>());
			}
			try
			{
				_directoryWrapper.Delete(temporaryLocation, true);
			}
			catch (IOException e)
			{
				_logger?.LogWarning(e, "The backup of the project's files could not be deleted.");
			}
		}

		/// <summary>
		/// The folder at the relative path in the file data's tree, made where missing.
		/// </summary>
		private Folder FolderFor(string relativePath)
		{
			var folder = FileData.GetRootFolders()[0];
			foreach (var name in relativePath.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				folder = folder.SubFolder(name) ?? FileData.AddFolder(folder, name);
			}
			return folder;
		}
	}
}
