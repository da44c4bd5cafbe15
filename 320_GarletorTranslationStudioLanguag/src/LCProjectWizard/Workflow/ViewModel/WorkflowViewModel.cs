/*
 * Outer view model of the workflow page, wrapping WorkflowUserControlViewModel and the shared
 * wizard data. Change events for location, project template and languages set ChangeEventHappened
 * and adjust the inner selection. LoadDataAsync passes permissions, languages and query strategy
 * to the inner view model, and Save writes the chosen workflow's id and name back. It also tracks
 * the task template the user picked and whether that template's configuration and language-scope
 * details should be shown. The permission to create a workflow is recomputed from the location on
 * every load and every location change.
 */
using LCParallelZip;
using Garletor.Desktop.Platform.Edition;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.ProjectLanguages.ViewModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.ViewModel
{
    public class WorkflowViewModel : ValidationViewModelBase, IDisposable
    {
        private readonly LanguageCloudProjectWizardData _projectWizardData;
        private readonly IEventAggregator _eventAggregator;
        private IDisposable _locationChangedEvent;
        private IDisposable _projectTemplateChanged;
        private IDisposable _languagesChangedEvent;

        public WorkflowViewModel(LanguageCloudProjectWizardData projectWizardData, IEventAggregator eventAggregator, WorkflowUserControlViewModel workflowUserControlViewModel)
        {
            _projectWizardData = projectWizardData;
            // The command expects RoutedPropertyChangedEventArgs<object> from a selection change;
            // it ignores any other parameter.
            TaskTemplateSelectionCommand = new DelegateCommand<object>(Execute_TaskTemplateSelectionCommand);
            _eventAggregator = eventAggregator;
            WorkflowUserControlViewModel = workflowUserControlViewModel;
        }

        public System.Windows.Input.ICommand TaskTemplateSelectionCommand { get; }

        public bool ChangeEventHappened { get; set; }

        public TaskTemplate SelectedTaskTemplate
        {
            get => Get(() => SelectedTaskTemplate);
            set => Set(() => SelectedTaskTemplate, value);
        }

        public override void ClearErrors()
        {
            base.ClearErrors();
            WorkflowUserControlViewModel.ClearErrors();
        }

        /// <summary>
        /// True only when a template is chosen, it is not skipped and it requires assignment.
        /// </summary>
        public bool SelectedTaskTemplateHasConfigurations
        {
            get => Get(() => SelectedTaskTemplateHasConfigurations);
            set => Set(() => SelectedTaskTemplateHasConfigurations, value);
        }

        /// <summary>
        /// True when any configuration of the chosen template has a Language; false when no
        /// template is chosen.
        /// </summary>
        public bool SelectedTaskTemplateHasLanguageScopeConfigurations
        {
            get => Get(() => SelectedTaskTemplateHasLanguageScopeConfigurations);
            set => Set(() => SelectedTaskTemplateHasLanguageScopeConfigurations, value);
        }

        public WorkflowUserControlViewModel WorkflowUserControlViewModel { get; }

        public async Task LoadDataAsync()
        {
			// The previous workflow id is remembered before the load so that the inner view model
			// can restore that selection.
			WorkflowUserControlViewModel.SetLastSelectedWorkflowId(_projectWizardData.WorkflowId);
            await WorkflowUserControlViewModel.LoadDataAsync(_projectWizardData.Permissions,
                                                                  _projectWizardData.SourceLanguage.IsoAbbreviation,
                                                                  _projectWizardData.TargetLanguages
                                                                                     .Select(language => language.IsoAbbreviation).ToList(),
                                                                  _projectWizardData.ResourcesQueryStrategy);
            WorkflowUserControlViewModel.IsWorkflowUserControlEnabled = true;
            // The == true turns a missing location or permission list into false, so creation is
            // allowed only when the location lists the permission.
            WorkflowUserControlViewModel.SetPermisionToCreate(_projectWizardData.Location?.Permissions?.Contains(Constants.PermissionCreateWorkflow) == true);
        }

        public override bool Validate()
        {
            // Both validations run before the results are combined, so each level reports its
            // errors.
            bool isValid = base.Validate();
            bool isValidDetail = WorkflowUserControlViewModel.Validate();
            return isValid && isValidDetail;
        }

        public void Save()
        {
            // Requires SelectedWorkflow. WorkflowId is stored here so that a later reload or
            // template change can re-select the same workflow.
            _projectWizardData.WorkflowId = WorkflowUserControlViewModel.SelectedWorkflow.Id;
            _projectWizardData.WorkflowName = WorkflowUserControlViewModel.SelectedWorkflow.Name;
        }

        public void SubscribeToChanges()
        {
            _locationChangedEvent =
                _eventAggregator.GetEvent<LocationChangedEvent>().Subscribe(OnLocationChanged);
            _projectTemplateChanged =
                _eventAggregator.GetEvent<ProjectTemplateChangedEvent>().Subscribe(OnProjectTemplateChanged);
            _languagesChangedEvent = _eventAggregator.GetEvent<LanguagesChangedEvent>().Subscribe(OnLanguagesChanged);
        }

        private void Execute_TaskTemplateSelectionCommand(object taskTemplate)
        {
            if (taskTemplate == null)
            {
                return;
            }

            // Only a selection-change argument carries the new item; any other parameter leaves
            // the current selection untouched.
            if (taskTemplate is not RoutedPropertyChangedEventArgs<object> args)
            {
                return;
            }

            // If NewValue is not a TaskTemplate, the selection becomes null and both flags below
            // become false.
            SelectedTaskTemplate = args.NewValue as TaskTemplate;
            
            SelectedTaskTemplateHasConfigurations = SelectedTaskTemplate != null && !SelectedTaskTemplate.IsSkipped && SelectedTaskTemplate.RequiresAssignment;
            // For example, two configurations of which one has a Language give true; if every
            // Language is null, the result is false.
            SelectedTaskTemplateHasLanguageScopeConfigurations = SelectedTaskTemplate?.Configurations.Any(c=>c.Language!=null)==true;
        }

        private void OnLocationChanged(LocationChangedEvent locationChangedEvent)
        {
            // A reload is flagged and the selection invalidated. Because the permission depends on
            // the new location, it is recomputed as well.
            ChangeEventHappened = true;

            WorkflowUserControlViewModel.InvalidateSelection();
            WorkflowUserControlViewModel.SetPermisionToCreate(_projectWizardData.Location?.Permissions?.Contains(Constants.PermissionCreateWorkflow) == true);
        }

        private void OnProjectTemplateChanged(ProjectTemplateChangedEvent obj)
        {
            // A null WorkflowId clears the selection. Otherwise the task template is reset before
            // the workflow is re-selected, so that a template of the previous workflow does not
            // stay selected.
            if (_projectWizardData.WorkflowId == null)
            {
                WorkflowUserControlViewModel.SelectedWorkflow = null;
            }
            else
            {
                WorkflowUserControlViewModel.SetLastSelectedWorkflowId(_projectWizardData.WorkflowId);
                SelectedTaskTemplate = null;
                WorkflowUserControlViewModel.SelectLastUsedWorkflow();
            }

            ChangeEventHappened = true;
        }

        private void OnLanguagesChanged(LanguagesChangedEvent a)
        {
            // Languages are a load parameter, so the selection is invalidated and a reload is
            // flagged.
            ChangeEventHappened = true;
            WorkflowUserControlViewModel.InvalidateSelection();
        }

        public void Dispose()
        {
            // Null-conditional because the tokens exist only after SubscribeToChanges.
            _locationChangedEvent?.Dispose();
            _projectTemplateChanged?.Dispose();
            _languagesChangedEvent?.Dispose();
        }
    }
}
