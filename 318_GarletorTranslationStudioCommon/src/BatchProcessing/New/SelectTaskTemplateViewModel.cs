/*
 * Lets the user pick a batch-processing task sequence as a wizard page and stores the chosen
 * template in the shared wizard data. SetSharedData builds a TaskSequenceProvider from the project
 * workflow, the license's banned tasks and a file-type mode, then CreateTaskSequenceList fills
 * TaskSequences and restores a selection. When the license allows it, a custom item is appended
 * last; it is created once and reused on later rebuilds, which only refresh its available tasks.
 * Submit asks the selected item to validate and writes its template to the model. Managing
 * sequences opens a dialog and rebuilds the list, keeping the previous choice where it still
 * matches.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.Common.Tasks.SelectTaskTemplate;
using ITaskTemplate = Garletor.ProjectApi.ITaskTemplate;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    internal class SelectTaskTemplateViewModel : AbstractWizardPageViewModel<IBatchProcessingSharedData>
    {
        private readonly IMessageService _messageService;
        private readonly IProjectManagementService _pmService;

        private IProject _project;
        private ITaskSequenceProvider _taskSequenceProvider;

        /// <summary>
        /// Created on the first list build that allows custom sequences and kept afterwards, so
        /// rebuilds after the manage dialog reuse the same item and its sub-task state.
        /// </summary>
        private CustomTaskTemplateItem _customTaskSequenceItem;

        public SelectTaskTemplateViewModel(IProjectManagementService pmService, IMessageService messageService)
        {
            _pmService = pmService;
            _messageService = messageService;

            TaskSequences = new ObservableCollection<TaskTemplateItem>();

            CommandManageTaskSequences = new RelayCommand(ExecuteManageTaskSequences);
            PageTitle = StringResources.BatchProcessingWizard_TaskTemplatePage_Name;
            PageDescription = StringResources.BatchProcessingWizard_TaskTemplatePage_Description;
            Icon = ImageResources.BatchProcessing.ToImageSource();

            //NOTE*: specifying whether a page is required in the wizard is required in order to be able to force the user
            //       specify a certain setting before continuing.
            IsRequired = false;
        }

        public override string HelpId => "Batch_Processing_Wizard_Tasks";

        public bool AllowCustomTaskSequence
        {
            get => Get<bool>();
            set => Set(value);
        }

        public ICommand CommandManageTaskSequences { get; }

        public TaskTemplateItem SelectedSequence
        {
            get => Get<TaskTemplateItem>();
            set => Set(value);
        }

        public ObservableCollection<TaskTemplateItem> TaskSequences
        {
            get => Get<ObservableCollection<TaskTemplateItem>>();
            set => Set(value);
        }

        public override void SetSharedData(IBatchProcessingSharedData data)
        {
            base.SetSharedData(data);

            _project = data.Project;

            // Must be set before CreateTaskSequenceList, which reads it to decide whether the
            // custom item is appended.
            AllowCustomTaskSequence = LicenseUtils.AllowCustomTaskSequences;

            IWorkflow projectWorkflow = _pmService.ProjectsProvider.Workflow;
            var bannedTasks = LicenseUtils.GetBannedBatchTasks();
            // GetFileTypeMode maps Project mode to SupportOneOrMore and every other mode to
            // SupportAll.
            _taskSequenceProvider = new TaskSequenceProvider(projectWorkflow, bannedTasks, data.AllowInitialSplitTask,
                GetFileTypeMode(data.Mode), data.InitialTaskFileTypes, false);

            CreateTaskSequenceList(data.CustomTaskTemplate, data.TaskTemplate);
        }

        public override bool Submit()
        {
            // The selected item decides whether its own input is valid; on false the page is not
            // left and the model keeps its previous template.
            if (!SelectedSequence.ValidateInput())
            {
                return false;
            }

            _model.TaskTemplate = SelectedSequence.GetTemplate();

            return true;
        }

        internal void CreateTaskSequenceList(bool selectCustom, ITaskTemplate selectedTemplate)
        {
            var taskTemplates = _taskSequenceProvider.GetTaskSequences();
            // The collection is replaced rather than cleared, and each item is enabled or disabled
            // from the project's availability check.
            TaskSequences = new ObservableCollection<TaskTemplateItem>(taskTemplates.Select(t =>
            {
                var item = new TaskTemplateItem(t);
                item.IsEnabled = IsEnabledTaskSequence(item, _project);
                return item;
            }));

            if (AllowCustomTaskSequence)
            {
                if (_customTaskSequenceItem == null)
                {
                    CreateCustomTaskSequenceItem();
                }
                // Refreshes the reused item's task choices against the current provider before it
                // is added as the last entry.
                _customTaskSequenceItem.UpdateAvailableTasks();

                TaskSequences.Add(_customTaskSequenceItem);
            }

            SetSelectedTaskSequence(selectCustom, selectedTemplate);
        }

        private void CreateCustomTaskSequenceItem()
        {
            var containedTasks = _taskSequenceProvider.GetTasksForCustomSequence();
            // Its Description is set to TaskConstants.CustomDescription, which IsCustomComplexTask
            // later uses to recognise a saved custom template; ChildTasks come from the provider's
            // custom-sequence tasks.
            _customTaskSequenceItem = new CustomTaskTemplateItem(_taskSequenceProvider, _messageService, _pmService.ProjectsProvider.Workflow)
            {
                Name = StringResources.SelectComplexTaskTemplateControl_CustomTaskSequence,
                Description = TaskConstants.CustomDescription,
                Id = TaskConstants.CustomTaskId,
                IsEnabled = true,
                ChildTasks = new ObservableCollection<TaskTemplateItem>(containedTasks.Select(t => new TaskTemplateItem(t)))
            };

            // Replaces the IsEnabled = true from the initializer with the project availability
            // result.
            _customTaskSequenceItem.IsEnabled = IsEnabledTaskSequence(_customTaskSequenceItem, _project);
        }

        private InitialTaskFileTypeMode GetFileTypeMode(BatchProcessingMode mode)
        {
            return mode == BatchProcessingMode.Project
                ? InitialTaskFileTypeMode.SupportOneOrMore
                : InitialTaskFileTypeMode.SupportAll;
        }

        private void ExecuteManageTaskSequences()
        {
            //store current selected sequence:
            var selectedCustom = SelectedSequence is CustomTaskTemplateItem;

            // The dialog can change the sequences, so the list is rebuilt, passing the old
            // template so the same sequence is reselected by Id or, for the custom item, through
            // its sub-tasks.
            _pmService.ShowManageTaskSequencesDialog();
            CreateTaskSequenceList(selectedCustom, SelectedSequence.GetTemplate());
        }

        private bool IsCustomComplexTask(ITaskTemplate selectedTemplate, out IComplexTaskTemplate complexTemplate)
        {
            if (selectedTemplate is IComplexTaskTemplate cplxTemplate)
            {
                complexTemplate = cplxTemplate;
                // A complex template counts as custom only when its Description equals the custom
                // constant; a complex sequence with any other description returns false and is
                // matched by Id instead.
                return complexTemplate.Description.Equals(TaskConstants.CustomDescription);
            }

            complexTemplate = null;
            return false;
        }

        private bool IsEnabledTaskSequence(TaskTemplateItem templateItem, IProject project)
        {
            // With no project, every item stays enabled.
            if (project == null)
            {
                return true;
            }

            // this is a special node, from the complex task template category
            if (templateItem is CustomTaskTemplateItem)
            {
                // The custom item has no fixed template, so only the project as a whole is
                // checked.
                return BatchProcessingAvailabilityCondition.IsAllowed(new[] { project });
            }

            var taskTemplate = templateItem.GetTemplate();
            if (taskTemplate == null)
            {
                return true; //default option - this is an expander only
            }

            return BatchProcessingAvailabilityCondition.IsAllowed(project, taskTemplate);
        }

        private void SetSelectedTaskSequence(bool selectCustom, ITaskTemplate selectedTemplate)
        {
            // A saved custom template restores its sub-task selection on the custom item, but only
            // when that item exists.
            if (_customTaskSequenceItem != null && IsCustomComplexTask(selectedTemplate, out var complexTemplate))
            {
                _customTaskSequenceItem.SelectSubtasksFor(complexTemplate);
                SelectedSequence = _customTaskSequenceItem;
                return;
            }

            // selectedTemplate may be null on this branch; then no sequence matches by Id.
            SelectedSequence = selectCustom && _customTaskSequenceItem != null
                ? _customTaskSequenceItem
                : TaskSequences.FirstOrDefault(ts => selectedTemplate != null && ts.Id.Equals(selectedTemplate.Id));

            // Falls back to the first entry when nothing matched, e.g. when the previous
            // template's Id is no longer in the list after the manage dialog.
            if (SelectedSequence == null && TaskSequences.Any())
            {
                SelectedSequence = TaskSequences.FirstOrDefault();
            }
        }
    }
}
