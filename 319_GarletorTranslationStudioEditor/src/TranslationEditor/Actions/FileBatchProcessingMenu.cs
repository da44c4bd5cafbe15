/*
 * Builds the batch-task menu for the file open in the editor, creating task actions from the
 * active translatable document and its project. Before the menu refreshes, the document is saved:
 * through Save when it belongs to an existing project, otherwise through SaveBilingualAs, with a
 * path only when no bilingual file is found. Project and SelectedFiles are recomputed from the
 * editor's active document on every read, and SelectedFiles is empty whenever Project is null.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class FileBatchProcessingMenu : AbstractFilesBatchProcessingMenu
	{
		/// <summary>
		/// Constructor arguments the base also receives, kept here so CreateFileTaskAction can pass
		/// them on to each FileTaskAction.
		/// </summary>
		private readonly IEditorService _editorService;
		private readonly IStudioWindow _studioWindow;
		private readonly IMessageService _messageService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;
		private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
		private readonly IApplicationDispatcher _applicationDispatcher;
		private readonly ILoggerFactory _loggerFactory;

		public FileBatchProcessingMenu(IMenu menu, IEditorService editorService, IActionService actionService, 
			IStudioWindow studioWindow, IMessageService messageService, IEventAggregator eventAggregator, 
			IInternalUIFactory internalUIFactory, IProjectManagementService projectManagementService, 
			IBatchProcessingWizardDataBuilder wizardDataBuilder, IWizardBuilder wizardBuilder, 
			IOpenFileExecuterFactory openFileExecuterFactory, IApplicationDispatcher dispatcher, ILoggerFactory loggerFactory
			) :
			base(menu, actionService, studioWindow, messageService, eventAggregator, internalUIFactory, editorService, 
				projectManagementService, wizardDataBuilder, wizardBuilder, openFileExecuterFactory, dispatcher, loggerFactory)
		{
			_editorService = editorService;
			_studioWindow = studioWindow;
			_messageService = messageService;
			_eventAggregator = eventAggregator;
			_projectManagementService = projectManagementService;
			_wizardDataBuilder = wizardDataBuilder;
			_openFileExecuterFactory = openFileExecuterFactory;
			_applicationDispatcher = dispatcher;
			_loggerFactory = loggerFactory;
		}

		/// <summary>
		/// Builds a new FileTaskAction on each call, giving it a logger created for the
		/// FileTaskAction type.
		/// </summary>
		protected override FileTaskAction CreateFileTaskAction(IProject project, ITranslatableFile[] files, ITaskTemplate template)
		{
			return new FileTaskAction(
				project, files, template, _studioWindow, _messageService, _eventAggregator,
				_editorService, _projectManagementService, _wizardDataBuilder, _wizardBuilder, 
				_openFileExecuterFactory, _applicationDispatcher, _loggerFactory.CreateLogger<FileTaskAction>());
		}

		/// <summary>
		/// Only a translatable document triggers the save step; any other active document, or none,
		/// refreshes the menu without saving.
		/// </summary>
		protected override void OnBeforeRefreshMenu()
		{
			if (_editorService.ActiveDocument is ITranslatableDocument document)
			{
				CreateOrSaveXliffProject(document);
			}
		}
		

		private void CreateOrSaveXliffProject(ITranslatableDocument translatableDocument)
		{
			// The caller above already passes a non-null document from a type pattern; this guard
			// covers other calls.
			if (translatableDocument == null)
			{
				return;
			}

			// Project is non-null only for a document whose project exists, so such a document is
			// saved with Save and no file path is worked out.
			if (Project != null)
			{
				translatableDocument.Save(true);
				return;
			}
			
			// Only the first file's conversion properties are used; First throws if FileProperties
			// is empty.
			var conversionProperties = translatableDocument.FileProperties.First().FileConversionProperties;
			var petentialFilePath = conversionProperties.OriginalFilePath;
			var potentialDocumentName = $"{petentialFilePath}{".sdlxliff"}";
			// For an original path doc.docx the two candidates are doc.docx.sdlxliff and
			// doc.docx_<source>_<target>.sdlxliff, with the language values inserted as their
			// string forms.
			var potentialDocumentNameLang = $"{petentialFilePath}_{conversionProperties.SourceLanguage}" +
									  $"_{conversionProperties.TargetLanguage}{".sdlxliff"}";
			// Path the bilingual document was last opened from; may be null or empty.
			var pathToProject = translatableDocument.NativeBilingualDocument.ContentOutput.DocumentProperties.LastOpenedAsPath;
			
			// If that path still exists on disk, SaveBilingualAs(false) is called without giving a
			// target path.
			if (!string.IsNullOrEmpty(pathToProject) && System.IO.File.Exists(pathToProject))
			{
				translatableDocument.SaveBilingualAs(false);
				return;
			}

			// Either candidate already on disk also leads to SaveBilingualAs(false) without a
			// path, so neither existing file is given as the target.
			if (System.IO.File.Exists(potentialDocumentName) || System.IO.File.Exists(potentialDocumentNameLang))
			{
				translatableDocument.SaveBilingualAs(false);
				return;
			}

			// Reached only when no earlier check matched: the file is saved under the plain
			// candidate, original path plus .sdlxliff.
			translatableDocument.SaveBilingualAs(new[] { potentialDocumentName }, false);
		}


		/// <summary>
		/// A document whose project does not exist counts as having none, which sends
		/// CreateOrSaveXliffProject down its file-path branches.
		/// </summary>
		protected override IProject Project
		{
			get
			{
				if (_editorService.ActiveDocument is not ITranslatableDocument document)
				{
					return null;
				}

				var project = document.Descriptor.Project;
				return project.Exists ? project : null;
			}
		}

		/// <summary>
		/// Reads ActiveDocument again after Project; the 'as' cast is not rechecked because Project
		/// is non-null only for a translatable document.
		/// </summary>
		protected override ITranslatableFile[] SelectedFiles
		{
			get
			{
				if (Project == null)
				{
					return new ITranslatableFile[0];
				}

				var document = _editorService.ActiveDocument as ITranslatableDocument;
				return document.Descriptor.TranslatableFiles;
			}
		}
	}
}
