/*
 * Holds the preview state of one document at a time. SetDocumentContext moves the Closed and
 * Loaded handlers to the new document and rebuilds the list of preview sets, selecting the first.
 * RegeneratePreview checks that the selected set offers the kind, stores the kind in the set and
 * schedules a job. The job writes the temporary file, and its AfterExecute passes the file to
 * OnGenerated. OnGenerated shows it through ShowPreview and the registry, or deletes the file and
 * reports the error. Subclasses override ShowPreview and use the protected registry and
 * PreviewTypeOf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Preview.UI.Services;

namespace Garletor.TranslationStudio.Editor.Previews
{
	/// <summary>
	/// The previews of the document the editor has active (its context, set by the preview master): the preview
	/// sets its file types offer of the manager's kind, the one selected (the file type's default one first), and
	/// the previews generated from the document's content as jobs and shown in the file type's preview application.
	/// A failed generation is reported in the messages of the document.
	/// </summary>
	internal class PreviewManager : IPreviewManager
	{
		private readonly IJobService _jobService;
		private readonly PreviewSetKind _previewSetKind;
		private readonly IMessagesService _messagesService;
		/// <summary>
		/// Subclasses register what they show here. A document's close closes its entries.
		/// </summary>
		protected readonly IPreviewRegistry PreviewRegistry;
		private readonly PreviewTempFileGenerator _tempFileGenerator = new PreviewTempFileGenerator();
		/// <summary>
		/// The list is replaced whole by each UpdatePreviewSets and never edited in place, so a
		/// view taken from PreviewSets keeps showing the list current when it was taken.
		/// </summary>
		private List<ManagedPreviewSet> _previewSets = new List<ManagedPreviewSet>();
		/// <summary>
		/// Either null or one of _previewSets.
		/// </summary>
		private ManagedPreviewSet _selectedPreviewSet;
		private ITranslatableDocument _document;

		public PreviewManager(IJobService jobService, IEditorPreferences editorPreferences, PreviewSetKind previewSetKind, IMessagesService messagesService,
			IApplicationDispatcher applicationDispatcher, IEventAggregator eventAggregator, IStudioWindow studioWindow, IPreviewRegistry previewRegistry)
		{
			_jobService = jobService;
			_previewSetKind = previewSetKind;
			_messagesService = messagesService;
			PreviewRegistry = previewRegistry;
		}

		public event EventHandler PreviewSetsChanged;
		public event EventHandler SelectedPreviewSetChanged;
		public event EventHandler PreviewGenerated;

		public ITranslatableDocument Document => _document;

		public IList<ManagedPreviewSet> PreviewSets => _previewSets.AsReadOnly();

		public ManagedPreviewSet SelectedPreviewSet
		{
			get => _selectedPreviewSet;
			set
			{
				// Setting the current set again, or a set not in the current list, does nothing
				// and raises no event. Null is accepted and clears the selection.
				if (ReferenceEquals(_selectedPreviewSet, value) || (value != null && !_previewSets.Contains(value)))
				{
					return;
				}
				_selectedPreviewSet = value;
				SelectedPreviewSetChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// With no set selected the kind falls back to Target.
		/// </summary>
		public GenerateType SelectedGenerateType => _selectedPreviewSet?.SelectedGenerateType ?? GenerateType.Target;

		protected PreviewSetKind PreviewSetKind => _previewSetKind;

		public void SetDocumentContext(ITranslatableDocument document)
		{
			// For the same document, no handler moves and the sets are not rebuilt, so the
			// selection stays.
			if (ReferenceEquals(_document, document))
			{
				return;
			}
			// The old document's handlers are removed so its later Loaded or Closed events no
			// longer reach this manager.
			if (_document != null)
			{
				_document.Closed -= Document_Closed;
				_document.Loaded -= Document_Loaded;
			}
			_document = document;
			if (_document != null)
			{
				_document.Closed += Document_Closed;
				// The file types' preview sets are known once the document's files are read.
				_document.Loaded += Document_Loaded;
			}
			// This also runs for null, leaving an empty list and no selection.
			UpdatePreviewSets();
		}

		private void UpdatePreviewSets()
		{
			_previewSets = BuildPreviewSets(_document);
			// The field is cleared without the event so that PreviewSetsChanged listeners see no
			// stale selection. The setter then selects the first set and raises
			// SelectedPreviewSetChanged. With an empty list, null equals the cleared field and no
			// event is raised.
			_selectedPreviewSet = null;
			PreviewSetsChanged?.Invoke(this, EventArgs.Empty);
			SelectedPreviewSet = _previewSets.FirstOrDefault();
		}

		private void Document_Loaded(IDocument document)
		{
			// Only a load of the current document rebuilds the sets.
			if (ReferenceEquals(document, _document))
			{
				UpdatePreviewSets();
			}
		}

		public void RemoveDocumentContext(ITranslatableDocument document)
		{
			// Only the current document is removed. Closing another document leaves the context
			// alone.
			if (document != null && ReferenceEquals(_document, document))
			{
				SetDocumentContext(null);
			}
		}

		private void Document_Closed(IDocument document)
		{
			// For a document that is not an ITranslatableDocument the cast gives null, and neither
			// call finds anything to close.
			PreviewRegistry.Close(document as ITranslatableDocument);
			RemoveDocumentContext(document as ITranslatableDocument);
		}

		public bool IsGenerateTypeEnabled(GenerateType generateType)
		{
			// Requires the concrete TranslatableDocument with its native bilingual document, which
			// the job converts. It also requires a selected set and a preview type of that kind
			// that this manager can show.
			return _document is TranslatableDocument translatableDocument && translatableDocument.NativeBilingualDocument != null
				&& _selectedPreviewSet != null && IsOfKind(PreviewTypeOf(_selectedPreviewSet.PreviewSet, generateType), generateType);
		}

		public void RegeneratePreview(GenerateType generateType)
		{
			if (!IsGenerateTypeEnabled(generateType))
			{
				return;
			}
			// The set is captured so the job keeps the set selected now, even if the selection
			// changes before it ends.
			var previewSet = _selectedPreviewSet;
			// Stored before the job runs, so SelectedGenerateType reports this kind even if
			// generation fails.
			previewSet.SelectedGenerateType = generateType;
			_jobService.ScheduleJob(new GeneratePreviewJobRequest(this, (TranslatableDocument)_document, previewSet, generateType));
		}

		/// <summary>
		/// Shows the file generated in the preview of the set's type (on the window's thread); false when the file
		/// type builds none.
		/// </summary>
		protected virtual bool ShowPreview(ITranslatableDocument document, ManagedPreviewSet previewSet, GenerateType generateType, TempFileManager previewFile)
		{
			// With no application preview type, the file type is asked with a null id. A result
			// that is not a single file application returns false.
			var previewType = PreviewTypeOf(previewSet.PreviewSet, generateType) as IApplicationPreviewType;
			var application = previewSet.FileTypeDefinition.BuildPreviewApplication(previewType?.SingleFilePreviewApplicationId) as ISingleFilePreviewApplication;
			if (application == null)
			{
				return false;
			}
			application.PreviewFile = previewFile;
			// A failed launch disposes the application and rethrows to OnGenerated, which deletes
			// the file and reports the error. Only a launched application is registered.
			try
			{
				application.Launch();
			}
			catch
			{
				(application as IDisposable)?.Dispose();
				throw;
			}
			PreviewRegistry.Register(document, generateType, application, previewFile);
			return true;
		}

		/// <summary>
		/// Whether a preview type can be shown by this manager: as an application or as a control, of one file (a
		/// side-by-side preview shows source and target together, which the single file previews don't).
		/// </summary>
		protected virtual bool IsOfKind(IPreviewType previewType, GenerateType generateType)
		{
			// Side-by-side is refused for both kinds, so IsGenerateTypeEnabled is false for it.
			if (generateType == GenerateType.SideBySide)
			{
				return false;
			}
			// A control manager needs a control type with a non-empty control id. The other kind
			// needs an application type with a non-empty application id. A missing type gives
			// false.
			return _previewSetKind == PreviewSetKind.Control
				? !string.IsNullOrEmpty((previewType as IControlPreviewType)?.SingleFilePreviewControlId?.Id)
				: !string.IsNullOrEmpty((previewType as IApplicationPreviewType)?.SingleFilePreviewApplicationId?.Id);
		}

		protected static IPreviewType PreviewTypeOf(IPreviewSet previewSet, GenerateType generateType)
		{
			switch (generateType)
			{
				// Source and ExternalOriginal read the set's Source type, and Target and
				// ExternalTarget its Target. Any other value, or a null set, gives null.
				case GenerateType.Source:
				case GenerateType.ExternalOriginal:
					return previewSet?.Source;
				case GenerateType.Target:
				case GenerateType.ExternalTarget:
					return previewSet?.Target;
				case GenerateType.SideBySide:
					return previewSet?.SideBySide;
				default:
					return null;
			}
		}

		/// <summary>
		/// The preview sets of the file types of the document's files that have a preview of this manager's kind,
		/// each file type's default set of the kind first.
		/// </summary>
		private List<ManagedPreviewSet> BuildPreviewSets(ITranslatableDocument document)
		{
			var result = new List<ManagedPreviewSet>();
			var translatableDocument = document as TranslatableDocument;
			var filterManager = translatableDocument?.Descriptor.FilterManager;
			// A document that is not a TranslatableDocument, or that has no filter manager, offers
			// no sets.
			if (filterManager == null)
			{
				return result;
			}
			foreach (var fileProperties in translatableDocument.FileProperties)
			{
				var definition = filterManager.FindFileTypeDefinition(fileProperties.FileConversionProperties.FileTypeDefinitionId);
				var sets = definition?.BuildPreviewSets(fileProperties);
				// A file whose file type is not found, or that builds no sets, is skipped.
				if (sets == null)
				{
					continue;
				}
				var defaultId = _previewSetKind == PreviewSetKind.Control ? sets.DefaultControlPreview : sets.DefaultApplicationPreview;
				// OrderBy is stable, so the default set moves first and the others keep their
				// order. For example, sets A, B, C with default B give B, A, C. A null default
				// leaves the order as it is.
				foreach (var set in sets.OrderBy(set => defaultId != null && Equals(set.Id, defaultId) ? 0 : 1))
				{
					// A set id already taken from an earlier file is kept only once, with that
					// earlier file's definition.
					if (result.Any(known => Equals(known.PreviewSet.Id, set.Id)))
					{
						continue;
					}
					// Target is preferred when this manager can show it, otherwise Source. A set
					// offering neither is left out by the next check.
					var generateType = IsOfKind(set.Target, GenerateType.Target) ? GenerateType.Target : GenerateType.Source;
					if (IsOfKind(set.Source, GenerateType.Source) || IsOfKind(set.Target, GenerateType.Target))
					{
						result.Add(new ManagedPreviewSet(set, definition, generateType));
					}
				}
			}
			return result;
		}

		private void OnGenerated(TranslatableDocument document, ManagedPreviewSet previewSet, GenerateType generateType, TempFileManager previewFile, Exception error)
		{
			// A job error, a thrown show, and a false from ShowPreview all end the same way. A
			// false leaves error null, so the message carries no detail.
			if (error == null)
			{
				try
				{
					if (ShowPreview(document, previewSet, generateType, previewFile))
					{
						PreviewGenerated?.Invoke(this, EventArgs.Empty);
						return;
					}
				}
				catch (Exception exception)
				{
					error = exception;
				}
			}
			// Null when generation threw before the file existed.
			previewFile?.Dispose();
			_messagesService.Report(ErrorLevel.Error, StringResources.PreviewManager_GeneratingPreview,
				StringResources.PreviewManager_ExternalPreviewError + (error != null ? " " + error.Message : string.Empty), null, false, document, false);
		}

		/// <summary>
		/// Generates the preview's file from the document's content.
		/// </summary>
		private class GeneratePreviewJobRequest : AbstractJobRequest
		{
			private readonly PreviewManager _manager;
			private readonly TranslatableDocument _document;
			private readonly ManagedPreviewSet _previewSet;
			private readonly GenerateType _generateType;
			/// <summary>
			/// Set by Execute and read by AfterExecute. It stays null when Generate throws.
			/// </summary>
			private TempFileManager _previewFile;

			public GeneratePreviewJobRequest(PreviewManager manager, TranslatableDocument document, ManagedPreviewSet previewSet, GenerateType generateType)
				: base(StringResources.PreviewManager_GeneratingPreview, false)
			{
				_manager = manager;
				_document = document;
				_previewSet = previewSet;
				_generateType = generateType;
			}

			public override void Execute(IJobExecutionContext context)
			{
				// ExternalOriginal also takes the source content.
				var source = _generateType == GenerateType.Source || _generateType == GenerateType.ExternalOriginal;
				_previewFile = _manager._tempFileGenerator.Generate(_document, source);
			}

			public override void AfterExecute(IJob job)
			{
				// Any status but Completed counts as failure. When no exception was recorded, an
				// OperationCanceledException is passed, so OnGenerated never takes a job that did
				// not complete for a success.
				_manager.OnGenerated(_document, _previewSet, _generateType, _previewFile,
					job.Status == JobStatus.Completed ? null : job.Exception ?? new OperationCanceledException());
			}
		}
	}
}
