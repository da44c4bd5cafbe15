/*
 * Starts the migration of one local project to the cloud. The command keeps the latest selection
 * from SelectedProjectChangedEvent in a field. CanExecute and Execute both require exactly one
 * non-null selected project, and CanExecute also asks that project whether it allows the
 * save-to-cloud operation. Execute first closes the project's open translatable documents and
 * stops if that fails. It then shows the migration wizard with login verification.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class SaveToCloudCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IEditorService _editorService;
        private readonly ILanguageCloudProjectWizardPreShowVerifier _languageCloudProjectWizardPreShowVerifier;
        /// <summary>
        /// This is null until the first selection event arrives, and each event replaces it with
        /// the event's list.
        /// </summary>
        private IList<IProject> _selectedProjects;

        public SaveToCloudCommand(IStudioWindow studioWindow, 
            IExceptionHandlingService exceptionHandlingService,
            IApiClientBuilder apiClientBuilder,
            IEditorService editorService,
            ILanguageCloudProjectWizardPreShowVerifier languageCloudProjectWizardPreShowVerifier,
            IEventAggregator eventAggregator)
        {
            _studioWindow = studioWindow;
            _exceptionHandlingService = exceptionHandlingService;
            _apiClientBuilder = apiClientBuilder;
            _editorService = editorService;
            _languageCloudProjectWizardPreShowVerifier = languageCloudProjectWizardPreShowVerifier;
            // The subscription is the only way the selection reaches this command, so the field
            // reflects the most recent event.
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
        }

        /// <summary>
        /// Unlike a cached property, this creates a new info object on every read.
        /// </summary>
        public IManagerCommandInfo Info => new ManagerCommandInfo(ActionNames.SaveToCloud.ToString(),
            StringResources.SaveToCloudCommand_Name,
            StringResources.SaveToCloudCommand_ToolTip, 4);

        public override bool CanExecute(object parameter)
        {
            // For example, two selected projects give Count 2, so the result is false. A list
            // holding a single null entry is also rejected before AllowsOperation is called.
            if (_selectedProjects == null || _selectedProjects.Count != 1 || _selectedProjects[0] == null)
                return false;
            return _selectedProjects[0].AllowsOperation("SaveToCloudOperation");
        }

        public override void Execute(object parameter)
        {
            // Execute repeats the selection guard because it can be called directly, but it does
            // not check AllowsOperation again.
            if (_selectedProjects == null || _selectedProjects.Count != 1 || _selectedProjects[0] == null) return;
            // If closing the documents reports false, the wizard is not shown; the selected
            // project is passed unchanged to the presenter.
            if (!CloseAllDocuments(_selectedProjects[0])) return;
            var projectMigrationWizardPresenter = new ProjectMigrationWizardPresenter(
                    _selectedProjects[0], _languageCloudProjectWizardPreShowVerifier, _studioWindow);
            projectMigrationWizardPresenter.ShowProjectMigrationWizardWithLoginVerification(_apiClientBuilder, _exceptionHandlingService);
        }

        private bool CloseAllDocuments(IProject project)
        {
            // The predicate matches only translatable documents whose descriptor's project Guid
            // equals this project's Guid. Other documents are not matched, and the true argument
            // is passed through to the service.
            return _editorService.CloseAllDocuments(document =>
                document is ITranslatableDocument translatableDocument &&
                translatableDocument.Descriptor.Project.Guid == project.Guid, true);
        }

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            // The event's list reference is stored as is, with no copy and no null check.
            _selectedProjects = e.SelectedProjects;
        }
    }
}
