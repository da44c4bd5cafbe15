/*
 * View model for the wizard page where the user points the selected files at bilingual reference
 * files before a perfect match task runs. SetSharedData builds the file explorer and then sets
 * Project, which loads the project's perfect match settings into the page's two options. The page
 * is offered only when the chosen template, or one of its sub-templates, is the perfect match
 * task. Each forward visit reloads the explorer with the current selection, and Submit checks that
 * selection against the reference files it finds before letting the wizard move on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Bilingual.GarletorXliff;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    internal class BilingualFilesPageViewModel : AbstractWizardPageViewModel<IBatchProcessingSharedData>
    {
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IJobService _jobService;
        /// <summary>
        /// Filled on the first read of PerfectMatchSettings and kept from then on, even if Project
        /// is set again.
        /// </summary>
        private PerfectMatchTaskSettings _perfectMatchTaskSettings;
        private IProject _project;
        /// <summary>
        /// False until the first forward visit; it tells the explorer whether it is loading for the
        /// first time.
        /// </summary>
        private bool _isShown;

        public BilingualFilesPageViewModel(IMessageService messageService, IExceptionHandlingService exceptionHandlingService, IJobService jobService)
        {
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _jobService = jobService;

            PageTitle = StringResources.BatchProcessingWizard_PerfectMatchPage_Name;
            PageDescription = StringResources.BatchProcessingWizard_PerfectMatchPage_Description;
            Icon = ImageResources.BatchProcessing.ToImageSource();            
        }

        public IProject Project
        {
            get => _project;
            // FileExplorerViewModel must already exist when this is set, which SetSharedData
            // ensures by building it first. The two options start as opposites of the stored lock
            // setting: true turns MarkAsPerfectMatch on and PreserveOriginalProperties off.
            set
            {
                _project = value;
                FileExplorerViewModel.Project = value;

                MarkAsPerfectMatch = PerfectMatchSettings.MarkAsPerfectMatchAndLock.Value;

                PreserveOriginalProperties = !PerfectMatchSettings.MarkAsPerfectMatchAndLock.Value;
            }
        }

        internal List<ITranslatableFile> ProjectTranslatableFiles { get; set; }
        public bool MarkAsPerfectMatch
        {
            get => Get<bool>(() => MarkAsPerfectMatch);
            set
            {	
                // Set returns true only when the value actually changes, so the project's setting
                // is written back only then; _project must be non-null here.
                if (Set(() => MarkAsPerfectMatch, value))
                {
					var taskSettings = _project.Settings.GetSettingsGroup<PerfectMatchTaskSettings>();
					taskSettings.MarkAsPerfectMatchAndLock.Value = MarkAsPerfectMatch;
				}
            }
        }

        public override bool IsAvailable
        {
            // The wizard reads this to decide whether to include the page; assigning it always
            // throws.
            get => ApplyingPerfectMatch;
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Checks if perfect match task is selected for execution
        /// </summary>
        private bool ApplyingPerfectMatch
        {
            get
            {
                var taskTemplates = GetTaskTemplates();
                if (taskTemplates == null)
                {
                    return false;
                }

                // Matching is by template id, so a complex template that contains perfect match
                // among other tasks also makes the page available.
                var perfectMatchTemplate = Array.Find(taskTemplates, template => template.Id == "Garletor.ProjectApi.AutomaticTasks.PerfectMatch");
                if (perfectMatchTemplate != null)
                {
                    return true;
                }

                return false;
            }
        }

        public bool PreserveOriginalProperties
        {
            get => Get<bool>(() => PreserveOriginalProperties);
            set => Set(() => PreserveOriginalProperties, value);
        }

        public FileExplorerViewModel FileExplorerViewModel { get; private set; }
                

        public override void SetSharedData(IBatchProcessingSharedData data)
        {
            base.SetSharedData(data);
            // Each call builds a new files controller and explorer, replacing any previous ones
            // along with their loaded state.
            var fileData = new FileData(new GarletorXliffFileSniffer());
            var filesController = new FilesController(new Lazy<System.Windows.Forms.IWin32Window>(GetOwner),
                fileData, _messageService, _exceptionHandlingService, _jobService);
            FileExplorerViewModel = new FileExplorerViewModel(filesController)
            {

                IsAddFromMapFileAvailable = data.Mode == BatchProcessingMode.Project,
                IsRemoveAllFromProjectAvailable = data.Mode == BatchProcessingMode.Project
            };

            // Set after the explorer exists, because the Project setter passes the project on to
            // it.
            Project = data.Project;
            // A snapshot taken at this point; a later change of template does not refresh it.
            ProjectTranslatableFiles = data.TranslatableFiles.ToList();
        }

        public override void OnShow(bool navigatesForward)
        {
            base.OnShow(navigatesForward);

            // Going back to this page leaves the explorer unchanged; only forward visits reload
            // it, and only the first one is marked as the first load.
            if (navigatesForward)
            {
                // the middle argument is the selected translatable files: the perfectMatch folder
                // should only contain the translatable files that have been selected
                // for the perfect match operation.
                FileExplorerViewModel.LoadData(!_isShown, _model.SelectedTranslatableFiles.ToList());
                _isShown = true;
            }
        }

        internal PerfectMatchTaskSettings PerfectMatchSettings
        {
            get
            {
                // Reading this before Project is set throws instead of returning null.
                if (_perfectMatchTaskSettings == null)
                {
                    if (Project != null)
                    {
                        _perfectMatchTaskSettings = Project.Settings.GetSettingsGroup<PerfectMatchTaskSettings>();
                    }
                    else
                    {
                        throw new ArgumentNullException("PerfectMatchSettings");
                    }
                }
                return _perfectMatchTaskSettings;
            }
            set => _perfectMatchTaskSettings = value;
        }

        public override string HelpId => "Batch_Processing_Wizard_PerfectMatch";

        public void LoadData(bool firstTimeShow, List<ITranslatableFile> translatableFiles = null)
        {
            FileExplorerViewModel.LoadData(firstTimeShow, translatableFiles);
        }

        public override bool Submit()
        {
            var projectMode = _model.Mode == BatchProcessingMode.Project;
            // If no selected file is a target file, no reference files are needed and the page
            // accepts at once; an empty selection also passes here.
            if (Array.Find(_model.SelectedTranslatableFiles, tf => !tf.IsSource) == null)
            {
                return true;
            }

            // A file counts as covered when a bilingual reference file exists for its language,
            // looked up on its source-language file if it has one, otherwise on the file itself.
            var filesWithBilingualReferenceFile = Array.FindAll(_model.SelectedTranslatableFiles, tf =>
            {
	            var hasBilingualReferenceFile = false;
	            if (tf.SourceLanguageFile != null)
	            {
		            hasBilingualReferenceFile = tf.SourceLanguageFile.GetBilingualReferenceFile(tf.Language) != null;
	            }
	            else
	            {
		            hasBilingualReferenceFile = tf.GetBilingualReferenceFile(tf.Language) != null;
	            }

	            return hasBilingualReferenceFile;
            });

            // This blocks only when perfect match is the sole task and no selected file is
            // covered; the error message differs between Project mode and Files mode.
            if (ApplyingPerfectMatchOnly &&
                filesWithBilingualReferenceFile.Length == 0)
            {
                GlobalServices.MessageService.ShowError(projectMode
                    ? StringResources.BatchProcessingWizard_BilingualFilesWizardPage_Project_NoBilingualFilesSelected
                    : StringResources.BatchProcessingWizard_BilingualFilesWizardPage_File_NoBilingualFilesSelected);

                return false;
            }

            // Example: 3 selected files, of which 2 are covered, gives 2 < 3, so the user is
            // asked; answering No keeps them on the page.
            if (filesWithBilingualReferenceFile.Length < _model.SelectedTranslatableFiles.Length)
            {
                var result = _messageService.AskYesNoQuestion(StringResources.BatchProcessingWizard_BilingualFilesWizardPage_MissingBilingualFiles);
                if (result == Buttons.No)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if perfect match is the only task selected for execution
        /// </summary>
        private bool ApplyingPerfectMatchOnly
        {
            get
            {
                var taskTemplates = GetTaskTemplates();
                if (taskTemplates == null)
                {
                    return false;
                }

                // True when every template has the perfect match id; a complex template with no
                // sub-templates also gives true, because Array.Find then returns null.
                var notPerfectMatchTemplate = Array.Find(taskTemplates, template => template.Id != "Garletor.ProjectApi.AutomaticTasks.PerfectMatch");
                if (notPerfectMatchTemplate != null)
                {
                    return false;
                }

                return true;
            }
        }

        private ITaskTemplate[] GetTaskTemplates()
        {
            // Null when no model or template is set yet; a complex template yields its
            // sub-templates and any other template a one-element array, so both callers can treat
            // the two cases alike.
            if (_model?.TaskTemplate == null)
            {
                return null;
            }

            return _model.TaskTemplate is IComplexTaskTemplate complexTaskTemplate
                ? complexTaskTemplate.SubTaskTemplates
                : new[] { _model.TaskTemplate };
        }      
    }
}
