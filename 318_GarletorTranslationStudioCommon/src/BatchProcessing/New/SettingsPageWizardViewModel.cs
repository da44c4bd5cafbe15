/*
 * Shows the project settings pages for the tasks chosen earlier in the wizard and, on a successful
 * submit, pushes the settings to the server for published projects. EnsureInitialized runs on both
 * show and submit. It compares the chosen task templates by Id with the ones last seen, resets the
 * control and bundle when they differ, and then rebuilds the bundle, filter and control. Server
 * pages appear only when the project is unpublished or its server is reachable and editable by the
 * user. Settings pages and categories that accept wizard data receive an adapter over the shared
 * model. Root categories are filtered by project-settings mode and by license before they are
 * added.
 */
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation.Conditions;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.Common.Settings;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    internal class SettingsPageWizardViewModel : AbstractWizardPageSettingsViewModel<IBatchProcessingSharedData>
    {
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IJobService _jobService;
        private readonly IProjectManagementService _pmService;
        private readonly ISettingsPageCategoryRegistry _settingsPageCategoryRegistry;
        private readonly IServerConnectionService _serverConnectionService;

        /// <summary>
        /// Task templates the control was last built for; null before the first EnsureInitialized.
        /// </summary>
        private ITaskTemplate[] _currentTaskTemplates;

        public SettingsPageWizardViewModel(IJobService jobService, IExceptionHandlingService exceptionHandlingService,
            ISettingsDialogFactory factory, IProjectManagementService pmService, ISettingsPageCategoryRegistry settingsPageCategoryRegistry,
            IServerConnectionService serverConnectionService)
            : base(factory)
        {
            _jobService = jobService;
            _exceptionHandlingService = exceptionHandlingService;
            _pmService = pmService;
            _settingsPageCategoryRegistry = settingsPageCategoryRegistry;
            _serverConnectionService = serverConnectionService;
            
            PageTitle = StringResources.BatchProcessingWizard_TaskSettingsPage_Name;
            PageDescription = StringResources.BatchProcessingWizard_TaskSettingsPage_Description;
            Icon = ImageResources.BatchProcessing.ToImageSource();

            IsRequired = false;
        }

        public override string HelpId => "Batch_Processing_Wizard_Settings";

        public override void OnShow(bool navigatesForward)
        {
            // Brings the bundle and control in line with the current task selection before the
            // base shows them.
            EnsureInitialized();

            base.OnShow(navigatesForward);
        }

        public override bool Submit()
        {
            // Repeated here so the bundle and control exist and match the current task templates
            // before the base submits them.
            EnsureInitialized();

            var ret = base.Submit();
            if (ret)
            {
                // The server update is attempted only after the base submit succeeds.
                SaveSettingsToServer();
            }

            return ret;
        }
        
        protected override void HandleInitializingSettingsPage(object sender, SettingsPageEventArgs e)
        {
            if (e.SettingsPageReference.SettingsPage is ISettingsWizardPageAware<IBatchProcessingWizardDataAdapter> wizardPageAware)
            {
                // Each aware page gets its own adapter wrapping the shared wizard model.
                wizardPageAware.Data = new BatchProcessingDataAdapter(_model);
            }
        }

        protected override void HandleInitializingSettingsPageCategory(object sender, SettingsPageCategoryEventArgs e)
        {
            if (e.SettingsPageCategoryReference.SettingsPageCategory is ISettingsWizardPageAware<IBatchProcessingWizardDataAdapter> wizardPageAware)
            {
                wizardPageAware.Data = new BatchProcessingDataAdapter(_model);
            }
        }

        protected override void OnSettingsControlCreated()
        {
            // Keeps only top-level categories, with no parent id, whose mode includes project
            // settings.
            var batchProcessingSettingsPageCategories = _settingsPageCategoryRegistry
                .GetAllProjectSettingsPagesMetadata()
                .Where(p => (p.Mode & SettingsPageMode.ProjectSettings) != 0 && (string.IsNullOrEmpty(p.ParentSettingsPageCategoryId)))
                .Where(m =>
                {
                    // A category type without LicensedFeatureAttribute is always kept; otherwise
                    // only the first attribute's feature is checked, and the category is kept when
                    // that feature is licensed or overridden for the current project.
                    var attributes = (LicensedFeatureAttribute[])System.Attribute.GetCustomAttributes(m.SettingsPageCategoryType, typeof(LicensedFeatureAttribute));
                    if (attributes.Length == 0)
                    {
                        return true;
                    }

                    var feature = attributes[0].Feature;
                    return new LicensedFeatureCondition(feature).Value || OverrideLicenseUtils.IsLicenseOverriden(feature, _pmService.CurrentProject);
                })
                .Select(e => new ProjectConfigurationSettingsPageCategoryReference(e, _model.Project));

            _settingsControl.AddSettingPageCategoryExtensions(batchProcessingSettingsPageCategories);
        }

        private void EnsureInitialized()
        {
            ITaskTemplate[] taskTemplates = GetTaskTemplates();
            // Ids are compared in order, so a change from [A, B] to [B, A] still resets the
            // control and clears the bundle, which forces the rebuild below.
            if (!AreTaskTemplatesEqual(_currentTaskTemplates, taskTemplates))
            {
                ResetSettingsControl();

                SettingsBundle = null;
            }
            _currentTaskTemplates = taskTemplates;

            if (SettingsBundle == null)
            {
                SettingsBundle = _model.Project.Settings;

                // Because && binds tighter than ||, unpublished projects always show server
                // settings, and published ones need both a reachable server and the PROJ.edit
                // permission.
                bool showServerSettings = !_model.Project.IsPublished ||
                    _serverConnectionService.IsServerAvailable(_model.Project.PublishProjectOperation.UnqualifiedServerUri.AbsoluteUri,
                                                _model.Project.PublishProjectOperation.OriginalServerUserName,
                                                _model.Project.PublishProjectOperation.ServerUserName) &&
                    _model.Project.ExecuteOperation("ServerUserHasPermissionOperation", "PROJ.edit").IsSuccesful;

                // Besides the server-based hiding, the filter also hides the project settings
                // category and the general language-directions page (see SettingsPageUIFilter).
                Filter = new SettingsPageUIFilter(showServerSettings);

                
                EnsureSettingsControl();
                
                //If server settings are not available then activate TM -> Advanced Options page:
                if(showServerSettings)
                    _settingsControl.ActivateSettingsPageCategory("LanguageDirections_Category", "AllLanguages_Category", "BatchProcessingSettingsCategory");
                else
                    _settingsControl.ActivateSettingsPageCategory("LanguageDirections_Category", "AllLanguages_Category", "TranslationMemorySettings_Category");
            }

            // This runs on every call, not only after a rebuild: when the active batch processing
            // category holds exactly two pages, its second page is activated instead of the
            // category's default.
            if (_settingsControl.ActiveSettingsPageCategoryId == "BatchProcessingSettingsCategory" && _settingsControl.ActiveSettingsPageCategory.SettingsPageCategory.SettingsPages.Count == 2)
            {
                _settingsControl.ActivateSettingsPage("LanguageDirections_Category", "AllLanguages_Category", "BatchProcessingSettingsCategory", _settingsControl.ActiveSettingsPageCategory.SettingsPageCategory.SettingsPages[1].UniqueId);
            }
        }

        private static bool AreTaskTemplatesEqual(ITaskTemplate[] templates, ITaskTemplate[] taskTemplates)
        {
            // Covers the same array, and also both being null.
            if (templates == taskTemplates)
            {
                return true;
            }

            if (templates == null || taskTemplates == null)
            {
                return false;
            }

            if (templates.Length != taskTemplates.Length)
            {
                return false;
            }

            for (int i = 0; i < templates.Length; i++)
            {
                if (templates[i].Id != taskTemplates[i].Id)
                {
                    return false;
                }
            }

            return true;
        }

        private ITaskTemplate[] GetTaskTemplates()
        {
            if (_model.TaskTemplate == null)
            {
                // An empty array differs from a null current list, so the first call still resets
                // and builds the control.
                return System.Array.Empty<ITaskTemplate>();
            }

            //Note: if it's complex template then show the settings pages of the set of tasks 
            if (_model.TaskTemplate is IComplexTaskTemplate complexTemplate)
            {
                // A complex template shows the settings pages of its sub-tasks instead of its own.
                return complexTemplate.SubTaskTemplates;
            }

            return new[] { _model.TaskTemplate };
        }

        private void SaveSettingsToServer()
        {
            var project = _model.Project;
            // Unpublished projects, or published ones whose server is unreachable, skip the server
            // update entirely.
            if (project.IsPublished &&
                _serverConnectionService.IsServerAvailable(_model.Project.PublishProjectOperation.UnqualifiedServerUri.AbsoluteUri,
                                                _model.Project.PublishProjectOperation.OriginalServerUserName,
                                                _model.Project.PublishProjectOperation.ServerUserName))
            {
                //check that the user has permission to edit the project. If not, do not do anything
                var result = project.ExecuteOperation("ServerUserHasPermissionOperation", "PROJ.edit");
                if (!result.IsSuccesful)
                    return;

                // The job's status is read as soon as ScheduleJob returns, so this method reports
                // only a fault that is already recorded at that point.
                var job = _jobService.ScheduleJob(new JobRequest(StringResources.BatchProcessingWizard_SavingServerSettings,
                    context =>
                    {
                        project.ExecuteOperation("UpdateServerProjectSettingsOperation", null);
                    },
                    finishedJob =>
                    {
                        // do nothing
                    }));

                if (job.Status == JobStatus.Faulted)
                {
                    _exceptionHandlingService.HandleException(job.Exception, StringResources.BatchProcessingWizard_SavingServerSettingsFailed);
                }
            }
        }

        /// <summary>
        /// Extends the server-aware base filter with two fixed hides; an item is shown only when
        /// the base filter allows it and its id is not one of those two.
        /// </summary>
        private class SettingsPageUIFilter : ServerProjectSettingsUIFilter
        {
            public SettingsPageUIFilter(bool showServerSettings) : base(showServerSettings)
            {
            }

            public override bool ShouldDisplay(ISettingsPageCategoryReference settingsPageCategoryReference)
            {
                if (!base.ShouldDisplay(settingsPageCategoryReference))
                {
                    return false;
                }

                // The project settings category is hidden whether or not server settings are
                // shown.
                if (settingsPageCategoryReference.Id == "ProjectSettingsCategory")
                {
                    return false;
                }

                return true;
            }

            public override bool ShouldDisplay(ISettingsPageReference settingsPageReference)
            {
                if (!base.ShouldDisplay(settingsPageReference))
                {
                    return false;
                }

                //hide project general settings page

                if (settingsPageReference.Id == "ProjectLanguageDirectionsGeneralSettingsPage")
                {
                    // Hides the general language-directions page, again independent of server
                    // availability.
                    return false;
                }

                return true;
            }
        }
    }
}
