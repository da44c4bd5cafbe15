/*
 * Builds the project details settings page the first time GetControl is called and reuses it
 * afterwards. At that point it opens edit sessions on the source content and returning package
 * settings groups, then passes both groups to a view model that is bound to the general view. Save
 * commits both sessions and then has the view model update the project. Cancel rolls both sessions
 * back. ResetToDefaults, ValidateInput and Save all use the view model created in GetControl, so
 * GetControl has to run before any of them.
 */
using System.Windows;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.ProjectManagement.Helpers;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.ProjectDetails
{
    internal class ProjectDetailsSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private ProjectGeneralView _projectGeneralView;

        private ProjectDetailsSettingsViewModel _projectDetailsSettingsViewModel;

        private Garletor.ProjectApi.Settings.SourceContentSettings _sourceContentSettings;

        private Garletor.ProjectApi.Settings.ReturningPackageSettings _returningPackageSettings;


        public override object GetControl()
         {
            // The view and its edit sessions are created only once, so later calls return the same
            // view and BeginEdit is not called a second time.
            if (_projectGeneralView == null)
            {
                var customerProvider = new CustomersProvider(Project.ProjectsProvider.CustomerProvider);
                var validationService = new ValidationService(Project, GlobalServices.MessageService, new DirectoryWrapper());
                _sourceContentSettings = Project.Settings.GetSettingsGroup<Garletor.ProjectApi.Settings.SourceContentSettings>();
                _returningPackageSettings = Project.Settings.GetSettingsGroup<Garletor.ProjectApi.Settings.ReturningPackageSettings>();
                // Both groups enter edit mode before they reach the view model, so changes made
                // through the page can be committed in Save or discarded in Cancel.
                _sourceContentSettings.BeginEdit();
                _returningPackageSettings.BeginEdit();
                _projectDetailsSettingsViewModel = new ProjectDetailsSettingsViewModel(
                    Project,
                    GlobalServices.MessageService, 
                    customerProvider, 
                    validationService, 
                    new SinglePathSelector(),
                    _sourceContentSettings,
                    _returningPackageSettings);

                _projectGeneralView = new ProjectGeneralView
                {
                    DataContext = _projectDetailsSettingsViewModel
                };
            }

            return _projectGeneralView;
        }

        /// <summary>
        /// Only these two flags are reset here; every other value shown by the view keeps its
        /// current state.
        /// </summary>
        public override void ResetToDefaults()
        {
            _projectDetailsSettingsViewModel.AllowSourceEditing = false;
            _projectDetailsSettingsViewModel.UseTokenizationForAsianProject = false;
        }

        public override bool ValidateInput()
        {
            return _projectDetailsSettingsViewModel.Validate();
        }

        public override void Save()
        {
            // The settings groups are committed before UpdateProject runs.
            _sourceContentSettings.EndEdit();
            _returningPackageSettings.EndEdit();
            _projectDetailsSettingsViewModel.UpdateProject();
        }

        public override void Cancel()
        {
            // This only rolls back the edit sessions opened in GetControl; the view model is not
            // called here, and UpdateProject runs only from Save.
            _sourceContentSettings.CancelEdit();
            _returningPackageSettings.CancelEdit();
        }

        public override void Dispose()
        {
            _projectDetailsSettingsViewModel = null;
            // The null check on the view covers the case where GetControl never ran.
            _projectGeneralView?.Dispose();
        }
    }
}
