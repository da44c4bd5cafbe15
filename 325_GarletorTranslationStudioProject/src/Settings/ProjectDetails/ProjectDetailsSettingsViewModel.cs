/*
 * Backs the project details settings page, letting the user edit an existing project's name,
 * location, due date, description and customer. The constructor copies the project's current name
 * and data folder into bindable properties and wires a browse command to a folder picker.
 * UpdateProject writes the edits back only after Validate passes. Validate checks the due date
 * first and then asks the validation service about the name and location. For in-place projects
 * only the due date, description and customer are written.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.ProjectDetails
{
    public class ProjectDetailsSettingsViewModel: AbstractProjectDetailsViewModel
    {
        private readonly IProject _project;
        private readonly IMessageService _messageService;
        private readonly ISinglePathSelector _singlePathSelector;

        private string _locationPath;
        private string _projectName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="project">MideLix project</param>
        /// <param name="messageService"></param>
        /// <param name="customersProvider">customersProvider</param>
        /// <param name="validationService">validationService</param>
        /// <param name="singlePathSelector">singlePathSelector</param>
        /// <param name="sourceContentSettings">sourceContentSettings</param>
        /// <param name="returningPackageSettings">returningPackageSettings</param>
        public ProjectDetailsSettingsViewModel(IProject project, IMessageService messageService, 
            ICustomersProvider customersProvider, IValidationService validationService, 
            ISinglePathSelector singlePathSelector, 
            SourceContentSettings sourceContentSettings, ReturningPackageSettings returningPackageSettings) : 
            base(project, customersProvider, sourceContentSettings, returningPackageSettings, false)
        {
            // Both properties are set through their setters, so change notifications are raised
            // during construction.
            _project = project;
            _messageService = messageService;
            LocationPath = _project.LocalDataFolder;
            
            ProjectName = _project.Name;
            BrowseLocationPathCommand = new DelegateCommand(ExecuteBrowseLocationPathCommand);

            // Validate calls ValidationService directly, so it is assigned here before any
            // validation can run.
            ValidationService = validationService;
            _singlePathSelector = singlePathSelector;
        }

        public DelegateCommand BrowseLocationPathCommand
        {
            get;
        }

        public string ProjectName
        {
            get => _projectName;
            set
            {
                // Assigning the current value does nothing, which avoids needless change
                // notifications to the view.
                if (_projectName == value)
                {
                    return;
                }

                _projectName = value;
                RaisePropertyChanged(nameof(ProjectName));
            }
        }

        public string LocationPath
        {
            get => _locationPath;
            set
            {
                if (_locationPath == value)
                {
                    return;
                }

                _locationPath = value;
                RaisePropertyChanged(nameof(LocationPath));
            }
        }

        public IValidationService ValidationService
        {
            get => Get(() => ValidationService);
            set => Set(() => ValidationService, value);
        }

        public override void UpdateProject()
        {
            // A failed validation leaves the project untouched, and UpdateProject gives no signal
            // to the caller.
            if (!Validate())
            {
                return;
            }
            // is in place dont allow to change project name nor location; just the description
            if (!_project.IsInPlace)
            {
                // The name and path are trimmed only when written back, so surrounding spaces stay
                // visible in the UI until then.
                _project.ChangeProjectName(ProjectName.Trim());
                _project.LocalDataFolder = LocationPath.Trim();
            }
            
            _project.DueDate = GetDueDateFomDateAndTime();
            _project.Description = ProjectDescription;
            // A null selected customer is passed on as null.
            _project.ChangeCustomer(SelectedCustomer?.Customer);
        }

        public override bool Validate()
        {
            // The && chain stops at the first failing check, so only that check's error surfaces;
            // the due date is checked before the name and location.
            return ValidateDueDate() && 
                   ValidationService.ValidateProjectNameNotEmpty(ProjectName, true) &&
                   ValidationService.IsValidLocationPath(LocationPath, ProjectName, true) &&
                   ValidationService.IsValidProjectName(ProjectName, true);
        }

        public void ExecuteBrowseLocationPathCommand()
        {
            var path = _singlePathSelector.ShowFolderSelectionDialog(LocationPath, StringResources.ProjectDetailsSettingsPageControl_SelectFolder);
            LocationPath = path ?? LocationPath;// do not reset to null; set old value now
        }
        
        private bool ValidateDueDate()
        {
            // Both dates go through Normalize before comparison, so they are compared in the same
            // form.
            var projectDueDate = Normalize(GetDueDateFomDateAndTime());
            var currentProjectDueDate = Normalize(_project.DueDate);
            
            // if no date change or the new date and time is after now all if correct
            if (projectDueDate != currentProjectDueDate && projectDueDate < Normalize(DateTime.Now))
            {
                _messageService.ShowError(StringResources.ProjectDetailsSettingsPageControl_DateTimeDueDate_ComboBox_Value);
                return false;
            }

            return true;
        }
    }
}
