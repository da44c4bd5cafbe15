/*
 * Runs a batch task on the files chosen in the project view. The task is either one task template
 * or, when the template is null, a custom task sequence. The selected files and project come from
 * event-aggregator subscriptions, and `CanExecute` and `Execute` read them later. `Execute` builds
 * the wizard data and closes the project's open editor documents, remembering their descriptors.
 * It then restores the active view and shows the wizard. When the wizard finishes or is canceled,
 * the user is offered those documents to reopen. `Dispose` ends both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi.Implementation.Events;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Properties;

namespace MideLix.ProjectManagement.UI.Commands
{
    public class RunBatchTaskCommand : AbstractProjectCommand, IDisposable
    {
        /// <summary>
        /// Set on each `Execute` and read again when the wizard finishes, for the alignment review
        /// check.
        /// </summary>
        private IBatchProcessingWizardData _data;
        /// <summary>
        /// Descriptors of the documents closed by the latest `Execute`; cleared at its start and
        /// handed to the reopen prompt on finish or cancel.
        /// </summary>
        private readonly List<ITranslatableDocumentDescriptor> _descriptors;
        private readonly IEditorService _editorService;
        private readonly ITaskTemplate _template;
        private readonly IMessageService _messageService;
        /// <summary>
        /// Subscription tokens; until `Dispose` runs, selection changes keep overwriting
        /// `_selectedFiles` and `_selectedProject`.
        /// </summary>
        private readonly IDisposable _selectedFilesChangedEvent;
        private readonly IDisposable _selectedProjectChangedEvent;
        private readonly IBatchProcessingWizardDataBuilder _batchProcessingWizardDataBuilder;
        private readonly IBatchProcessingWizardFactory _batchProcessingWizardFactory;
        private readonly Garletor.Desktop.Platform.IStudio _studio;
        /// <summary>
        /// Both stay null until the first matching event arrives, so `CanExecute` is false before
        /// any selection is published.
        /// </summary>
        private List<IProjectFile> _selectedFiles;
        private IProject _selectedProject;

        /// <summary>
        /// Raised only through `OnCanExecuteChanged`; changing the selection does not raise it.
        /// </summary>
        public EventHandler CanExecuteChanged;

        public RunBatchTaskCommand(IEventAggregator eventAggregator, IEditorService editorService,
            ITaskTemplate template,IMessageService messageService, IBatchProcessingWizardDataBuilder batchProcessingWizardDataBuilder,
            IBatchProcessingWizardFactory batchProcessingWizardFactory,Garletor.Desktop.Platform.IStudio studio)
            : base(null)
        {
            _editorService = editorService;
            _descriptors = new List<ITranslatableDocumentDescriptor>();
            _template = template;
            _messageService = messageService;
            _batchProcessingWizardDataBuilder = batchProcessingWizardDataBuilder;
            _batchProcessingWizardFactory = batchProcessingWizardFactory;
            _studio = studio;

			// Subscribing here means the command sees only selection changes published after it is
			// constructed.
			_selectedFilesChangedEvent = eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged);
            _selectedProjectChangedEvent = eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
        }

		public override bool CanExecute(object parameter)
        {
		    var result = false;

		    // A null template stands for a custom sequence, which needs both the availability
		    // condition and the license flag.
		    if (_template == null && !IsCustomTaskSequencesEnabled())
		        return false;

            // Selected files take precedence over the project. Because `GetCompatibleFiles` is
            // all-or-nothing, one incompatible selected file makes the result false.
            if (SelectedFiles != null && SelectedFiles.Count > 0)
            {
                var validFiles = GetCompatibleFiles().Count(tf => SupportsTemplate(tf,_template));
                
                result = (validFiles > 0);
            }
            else if (SelectedProject != null)
            {
                // With no file selection, the project's translatable files are combined with its
                // source-language files. Duplicates do no harm because only `Any` is applied.
                var files = SelectedProject.GetTranslatableFiles().ToList();
                files.AddRange(SelectedProject.GetTranslatableFiles(SelectedProject.SourceLanguage));
                
                result = files.Any(tf => SupportsTemplate(tf, _template));
            }
            return result;
        }

        public override void Execute(object parameter)
        {
            // A null result means the builder produced nothing or the user declined unsupported
            // files. Nothing is closed and no wizard opens.
            _data = GetBatchProcessingWizardData();
            if (_data == null)
            {
                return;
            }

			// The active view is captured before closing documents and reassigned at 102, after
			// the documents are closed.
			var activeViewReference = _studio.ActiveWindow.ActiveView;
            _descriptors.Clear();

            // The predicate closes only translatable documents of the selected project and records
            // their descriptors for reopening. If closing fails, no wizard is shown.
            if (!_editorService.CloseAllDocuments((document) =>
            {
                var translatableDocument = document as ITranslatableDocument;
                
                if (translatableDocument != null && translatableDocument.Descriptor.Project.Guid == SelectedProject.Guid)
                {
                    _descriptors.Add(translatableDocument.Descriptor);
                    return true;
                }

                return false;
            }, true))
            {
                return;
            }

            _studio.ActiveWindow.ActiveView = activeViewReference;

            // Handlers are attached before `Show` so that finishing or canceling reaches the
            // reopen prompt.
            var wizard = _batchProcessingWizardFactory.CreateAutoDisposingBatchProcessingWizard(_data);
            wizard.Finished += wizard_Finished;
            wizard.Canceled += wizard_Canceled;
            wizard.Show(_studio.DefaultOwnerWindow);
        }

        private IBatchProcessingWizardData GetBatchProcessingWizardData()
        {
            var files = GetSupportedFiles();
            // The template is passed as is, so the builder gets null for a custom sequence.
            var wizardData = _batchProcessingWizardDataBuilder.TryCreateBatchProcessingWizardData(SelectedProject, files.ToArray(), _template);
            
            if (wizardData == null)
            {
                return null;
            }

            wizardData.TaskTemplate = _template;
            // `CustomTaskTemplate` is true exactly when no template was given.
            wizardData.CustomTaskTemplate = _template == null;
            
            return wizardData;
        }

        private List<ITranslatableFile> GetSupportedFiles()
        {
            var files = GetCompatibleFiles();
		    if (files == null || files.Count == 0)
		    {
                return new List<ITranslatableFile>();
		    }

            // Only a template implementing `ITaskTemplateFileFilter` narrows the list; with a null
            // template or no filter, every compatible file is kept.
            var filter = _template == null ? null : _template as ITaskTemplateFileFilter;
            
            var selectedCount = files.Count;
            if (filter != null)
            {
                files = files.Where(file => filter.SupportsFile(file)).ToList();
            }

            // Example: 5 compatible files, and the filter keeps 3. The user is asked; No returns
            // an empty list, Yes continues with the 3. If the filter removes all files, a Yes
            // still yields an empty list.
            var hadUnsupported = (selectedCount > files.Count);
            if (hadUnsupported && _messageService.AskYesNoQuestion(_studio.DefaultOwnerWindow,StringResources.FileTaskAction_SomeUnsupportedFiles) == System.Windows.Forms.DialogResult.No)
            {
                return new List<ITranslatableFile>();
            }

            return files;
        }

        /// <summary>
        /// Get the list of selected IProjectFiles that are supported for batch tasks.
        /// </summary>
        /// <returns>A List of ITranslatableFile's</returns>
        private List<ITranslatableFile> GetCompatibleFiles()
        {
            // Every selected file must be in an existing project and be an `ITranslatableFile`.
            // Neither its merged file nor the file itself, viewed as a merged file, may be
            // conflicted. One failure empties the result.
            if (SelectedFiles != null && SelectedFiles.Count > 0)
            {
                if (SelectedFiles.All(file => {
                    if (!file.Project.Exists)
                    {
                        return false;
                    }
                    
                    var translatableFile = file as ITranslatableFile;
                    if (translatableFile == null)
                    {
                        return false;
                    }
                    
                    var mergedTranslatableFile = translatableFile.MergedFile;
                    if (mergedTranslatableFile != null && mergedTranslatableFile.MergeState == MergeState.Conflicted)
                    {
                        return false;
                    }
                    
                    var asMerged = translatableFile as IMergedTranslatableFile;

                    return asMerged == null || asMerged.MergeState != MergeState.Conflicted;
                }))
				{
					// The cast succeeds because `All` has already confirmed that each element is
					// an `ITranslatableFile`.
					return SelectedFiles.Cast<ITranslatableFile>().ToList();
				}
			}

			return new List<ITranslatableFile>();
		}

        /// <summary>
        /// Forwards to the virtual hook so subclasses can change what happens after the wizard.
        /// </summary>
        void wizard_Finished(object sender, EventArgs e)
        {
			OnBatchProcessingWizardFinished();
        }

        void wizard_Canceled(object sender, EventArgs e)
        {
			OnBatchProcessingWizardCanceled();
        }

        /// <summary>
        /// Replaces the stored project; `CanExecuteChanged` is not raised.
        /// </summary>
        private void OnSelectedProjectChanged(SelectedProjectChangedEvent projectChangedEvent)
        {
            _selectedProject = projectChangedEvent.SelectedProject;
        }

        private void OnSelectedFilesChanged(SelectedFilesChangedEvent fileChangedEvent)
        {
            _selectedFiles = fileChangedEvent.SelectedFiles;
        }

        /// <summary>
        /// For a complex template, only its first sub-template's Id decides the result.
        /// </summary>
        private bool StartsWithSplitTask(ITaskTemplate template)
        {
            var result = false;

            var complexTemplate = template as IComplexTaskTemplate;
            if (complexTemplate != null)
            {
                //Grab the first subtemplate
                template = complexTemplate.SubTaskTemplates[0];
            }

            if (template.Id == "Garletor.ProjectApi.AutomaticTasks.Split")
			{
				result = true;
			}

            return result;
        }

        private List<IProjectFile> SelectedFiles
        {
            get { return _selectedFiles; }
        }

		private IProject SelectedProject
		{
			get { return _selectedProject; }
		}

        /// <summary>
        /// A null template accepts every file. Otherwise the template must be locally executable
        /// and support the file type. A source file that already has target-language files is
        /// accepted only by a plain-text file under a template starting with Split. Example: such a
        /// source file of type `PlainText` passes with Split but fails with any other task.
        /// </summary>
        protected bool SupportsTemplate(ITranslatableFile tf, ITaskTemplate template)
        {
            return template == null ||
                   template.IsLocallyExecutable
                   && template.SupportsFileType(tf.TaskFileType)
                   && (!(tf.IsSource && tf.HasTargetLanguageFiles) ||
                       StartsWithSplitTask(template) && tf.TaskFileType == TaskFileType.PlainText);
        }
		
        protected virtual void OnBatchProcessingWizardFinished()
        {

		    // When an alignment review is required, the reopen prompt is skipped.
		    if (RetrofitBatchTaskUtil.RequireAlignmentReview(_data))
		    {
		        return;
		    }

			//After the wizard has completed, 
			//offer to open file as usually done after
			//any batch processing
			_editorService.PromptReopenFileAfterBatchProcessing(_descriptors);

        }

        protected virtual void OnBatchProcessingWizardCanceled()
        {
			//Offer to open file anyway. The batch processing 
			// might have been only partially completed before the wizard
			// was aborted by the user.
			_editorService.PromptReopenFileAfterBatchProcessing(_descriptors);
        }

		private bool IsCustomTaskSequencesEnabled()
		{
			return BatchProcessingAvailabilityCondition.IsAllowed(new[] { SelectedProject }) && LicenseUtils.AllowCustomTaskSequences;
		}
		
		protected virtual void OnCanExecuteChanged()
        {
            // Copying the delegate first keeps a handler removed after the null check from causing
            // a null invocation.
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void Dispose()
        {                        
			// Ends both subscriptions so selection events stop updating this instance.
			_selectedFilesChangedEvent.Dispose();
			_selectedProjectChangedEvent.Dispose();
        }
    }
}
