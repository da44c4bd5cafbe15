using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	/// <summary>
	/// A batch task of a batch processing menu: it opens the batch processing wizard on the files it was made for (those
	/// the task supports), with its task template picked; without a template it is the custom task. The project's
	/// documents open in the editor are closed first, and offered again once the wizard is done. Its id is its own, as
	/// the same task is in more than one menu of the window.
	/// </summary>
	public class FileTaskAction : AbstractDynamicAction
	{
		private readonly IProject _project;
		private readonly ITranslatableFile[] _files;
		private readonly ITaskTemplate _template;
		private readonly IStudioWindow _studioWindow;
		private readonly IMessageService _messageService;
		private readonly IEditorService _editorService;
		private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;
		private readonly IWizardBuilder _wizardBuilder;
		private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
		private readonly IApplicationDispatcher _dispatcher;
		private readonly ILogger<FileTaskAction> _logger;

		public FileTaskAction(IProject project, ITranslatableFile[] files, ITaskTemplate template, IStudioWindow studioWindow,
			IMessageService messageService, IEventAggregator eventAggregator, IEditorService editorService,
			IProjectManagementService projectManagementService, IBatchProcessingWizardDataBuilder wizardDataBuilder,
			IWizardBuilder wizardBuilder, IOpenFileExecuterFactory openFileExecuterFactory, IApplicationDispatcher dispatcher,
			ILogger<FileTaskAction> logger)
			: base("FileTaskAction_" + (template?.Id ?? "Custom") + "_" + System.Guid.NewGuid().ToString("N"), template?.Name ?? StringResources.CustomFileTaskAction_Name)
		{
			_project = project;
			_files = files ?? new ITranslatableFile[0];
			_template = template;
			_studioWindow = studioWindow;
			_messageService = messageService;
			_editorService = editorService;
			_wizardDataBuilder = wizardDataBuilder;
			_wizardBuilder = wizardBuilder;
			_openFileExecuterFactory = openFileExecuterFactory;
			_dispatcher = dispatcher;
			_logger = logger;
			ToolTipText = template?.Description;
		}

		public ITaskTemplate TaskTemplate => _template;

		public override void Execute()
		{
			if (_files.Length == 0)
			{
				_messageService.ShowInformation(StringResources.FileTaskAction_NoFilesSelected);
				return;
			}

			var files = _files.Where(SupportsTemplate).ToArray();
			if (files.Length == 0)
			{
				_messageService.ShowInformation(StringResources.FileTaskAction_NoSupportedFiles);
				return;
			}
			if (files.Length < _files.Length && _messageService.AskYesNoQuestion(StringResources.FileTaskAction_SomeUnsupportedFiles) == Buttons.No)
			{
				return;
			}

			if (!_project.IsLCProject)
			{
				RunBatchProcessingWizard(files);
				return;
			}

			// A cloud project's files are downloaded first; the wizard runs on the window's thread once they are.
			var openFileExecuter = _openFileExecuterFactory.GetOpenFileExecuter(_project);
			Task.Run(() => openFileExecuter.OpenFilesAsync(files, false)).ContinueWith(opened =>
			{
				if (opened.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && opened.Result)
				{
					_dispatcher.BeginInvoke(() => RunBatchProcessingWizard(files));
				}
				else
				{
					_logger.LogWarning(opened.Exception, "The files of project {0} were not opened for the batch task {1}", _project.Name, Text);
				}
			});
		}

		/// <summary>
		/// A custom task takes every file; a task template takes the files of the types it supports, when it runs here.
		/// </summary>
		private bool SupportsTemplate(ITranslatableFile file)
		{
			return _template == null || _template.IsLocallyExecutable && _template.SupportsFileType(file.TaskFileType);
		}

		private void RunBatchProcessingWizard(ITranslatableFile[] files)
		{
			var data = _wizardDataBuilder.TryCreateBatchProcessingWizardData(_project, files, _template);
			if (data == null)
			{
				return;
			}
			data.TaskTemplate = _template;
			data.CustomTaskTemplate = _template == null;

			var activeView = _studioWindow.ActiveView;
			var descriptors = new List<ITranslatableDocumentDescriptor>();
			if (!_editorService.CloseAllDocuments(document =>
			{
				if (document is ITranslatableDocument translatableDocument && translatableDocument.Descriptor.Project?.Guid == _project.Guid)
				{
					descriptors.Add(translatableDocument.Descriptor);
					return true;
				}
				return false;
			}))
			{
				return;
			}
			if (activeView != null)
			{
				_studioWindow.ActiveView = activeView;
			}

			ShowWizard(data);
			if (!RetrofitBatchTaskUtil.RequireAlignmentReview(data))
			{
				_editorService.PromptReopenFileAfterBatchProcessing(descriptors);
			}
		}

		private void ShowWizard(IBatchProcessingSharedData data)
		{
			new BatchProcessingWizardFactory(_wizardBuilder).CreateBatchProcessingWizard(data).ShowDialog();
		}
	}
}
