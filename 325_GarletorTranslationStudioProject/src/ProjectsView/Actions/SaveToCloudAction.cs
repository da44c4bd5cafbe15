/*
 * Adds a Projects view context-menu command, placed after the Language Cloud separator, that moves
 * one selected project to the cloud through the migration wizard. AreProjectsSupported admits only
 * a single project that allows "SaveToCloudOperation", and Execute relies on this when it takes
 * the first project. Execute then closes that project's open translatable documents and stops if
 * that fails. Otherwise it switches to the Projects view and shows the migration wizard behind a
 * login check.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
    [Action(Id = "SaveToCloudAction",
        Name = "SaveToCloudAction_Name",
        Description = "SaveToCloudAction_Description",
        Icon = "SaveToCloud_Icon",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Application,
        TargetCommandBarSiteId = "ProjectsView",
        Category = "Category_ProjectManagement",
        Size = ActionSize.XLarge)]
    [ContextMenuLocation(ContextMenuId = "ProjectsView_ProjectsListViewPart_ContextMenu",
        InsertAfter = "LanguageCloudActionsSeparator")]
    internal class SaveToCloudAction : AbstractSelectedProjectAction
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IMessageService _messageService;
        private readonly Garletor.Desktop.Platform.Services.IExceptionHandlingService _exceptionHandlingService;
        private readonly IStudio _studio;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IViewSwitcher _viewSwitchHelper;
        /// <summary>
        /// This property can be set from outside. If it is still null, CloseAllDocuments fills it
        /// from the window's service context and keeps it for later runs.
        /// </summary>
        public IEditorService EditorService { get; set; }

        public SaveToCloudAction(ILanguageCloudService languageCloudService, IMessageService messageService,
            Garletor.Desktop.Platform.Services.IExceptionHandlingService exceptionHandlingService, IStudio studio,
            ILoggerFactory loggerFactory, IViewSwitcher viewSwitchHelper, IStudioWindow studioWindow)
            : base(studioWindow)
        {
            _languageCloudService = languageCloudService;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _studio = studio;
            _loggerFactory = loggerFactory;
            _viewSwitchHelper = viewSwitchHelper;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // UpdateAction runs once, after the base initialisation has finished.
            UpdateAction();
        }

        public override void Execute()
        {
            // Index 0 holds because AreProjectsSupported admits only one project.
            var project = Projects[0];

            // If closing the documents returns false, Execute ends here, before the view switch
            // and the wizard.
            if (!CloseAllDocuments(_studioWindow, project)) { return; }
            _viewSwitchHelper.TrySwitchToProjectsView();
            // GlobalServices.LicensingService is passed to the verifier here, where
            // NewLanguageCloudProjectAction passes null.
            var projectCreationVerifier = new LanguageCloudProjectWizardPreShowVerifier(_languageCloudService, _messageService, _studio, _loggerFactory, _exceptionHandlingService, GlobalServices.LicensingService);
            var projectMigrationWizardPresenter = new ProjectMigrationWizardPresenter(project, projectCreationVerifier);
            projectMigrationWizardPresenter.ShowProjectMigrationWizardWithLoginVerification(_languageCloudService, _exceptionHandlingService);
        }

        protected override bool AreProjectsSupported(IProject[] projects)
        {
            // For example, two selected projects give false, and so does one project whose
            // AllowsOperation check fails for this id.
            return projects.Length == 1 && projects[0].AllowsOperation("SaveToCloudOperation");
        }

        private bool CloseAllDocuments(IStudioWindow window, IProject project)
        {
            if (EditorService == null)
            {
                EditorService = window.ServiceContext.GetService(typeof(IEditorService)) as IEditorService;
            }

            // Only translatable documents whose descriptor's project Guid equals the selected
            // project's Guid match, so other documents stay open.
            return EditorService.CloseAllDocuments(document =>
                document is ITranslatableDocument translatableDocument &&
                translatableDocument.Descriptor.Project.Guid == project.Guid, true);
        }
    }
}
