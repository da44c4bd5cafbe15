/*
 * A Files view command that opens, in the browser, the Language Cloud details page of the project
 * that owns the first selected file. The constructor subscribes to the files-list selection event.
 * Each selection change stores that project and recomputes Enabled from the project, the login
 * state and the project's cloud flags. Execute converts the stored project's GUID and builds the
 * tenant-specific details URL.
 */
using System;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.Common.Helpers;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class OpenProjectInCloudFromFilesViewAction : AbstractAction
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly IProcessStarter _processStarter;
        /// <summary>
        /// The project of the first selected file, or null when nothing is selected. Only
        /// OnSelectedFilesChanged sets it.
        /// </summary>
        private IProject _project;

        public OpenProjectInCloudFromFilesViewAction(ILanguageCloudService languageCloudService,
            ILanguageCloudUriHelper languageCloudUriHelper,
            IProcessStarter processStarter,
            IEventAggregator eventAggregator)
        {
            _languageCloudService = languageCloudService;
            _uriHelper = languageCloudUriHelper;
            _processStarter = processStarter;

            // The subscription is made at construction, so _project stays null until the first
            // selection event arrives.
            eventAggregator.GetEvent<FilesListSelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged);
        }

        public override void Execute()
        {
            var guid = GuidToMongoIdConverter.ConvertToMongoId(_project.Guid);
            _processStarter.StartBrowser(_uriHelper.GetLocalizedAccountWebpage(_languageCloudService.ApiContext.SelectedTenantId, string.Format(Constants.ProjectDetailsUrl, guid)));
        }

        private void OnSelectedFilesChanged(FilesListSelectedFilesChangedEvent filesChangedEvent)
        {
            // Only the first selected file's project is kept, even when the selected files belong
            // to several projects.
            _project = filesChangedEvent.SelectedFiles.Any() ? filesChangedEvent.SelectedFiles[0].Project : null;
            // The null check comes first and short-circuits, so the project's flags are never read
            // on null. Login state is checked only when the selection changes.
            Enabled = _project != null && _languageCloudService.IsLoggedIn() && (_project.IsCloudBased || _project.IsLCProject);
        }
    }
}
