/*
 * Opens the selected file's task in the online editor in the user's browser. All file state comes
 * from ISelectedFileForReleaseTaskCondition. Its Project drives visibility, its Value gates
 * enabling together with the login state, and its SelectedTask supplies the id placed in the URL.
 * Each ValueChanged event from the condition raises CanExecuteChanged so the UI asks the command
 * again.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class OpenFileInOnlineEditorCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
        private readonly IProcessStarter _processStarter;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly ISelectedFileForReleaseTaskCondition _condition;
        /// <summary>
        /// Built on the first read of Info and reused after that.
        /// </summary>
        private IManagerFilesCommandInfo _info;

        public OpenFileInOnlineEditorCommand(
            ILanguageCloudService languageCloudService,
            ILanguageCloudUriHelper languageCloudUriHelper,
            IProcessStarter processStarter,
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            ISelectedFileForReleaseTaskCondition condition)
        {
            _languageCloudService = languageCloudService;
            _languageCloudUriHelper = languageCloudUriHelper;
            _processStarter = processStarter;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _condition = condition;
            _condition.ValueChanged += _condition_ValueChanged;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    // The group is requested only once per instance, because the resulting info is
                    // cached in _info.
                    var commandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewOpenFileInCloudGroupId",
                        "ManagerViewOpenProjectInCloudGroupId",
                        "ManagerViewRevertToXliffGroupId");

                    _info = new ManagerFilesCommandInfo(
						ActionNames.OpenFileInOnlineEditor.ToString(),
						StringResources.OpenFileInOnlineEditor_CommandName,
						StringResources.OpenFileInOnlineEditor_CommandDescription,
                        commandGroup, 0);
                }

                return _info;
            }
        }
        /// <summary>
        /// Visible only for projects whose type is Cloud or LanguageCloud; a null Project hides the
        /// command before ProjectType is read.
        /// </summary>
        public bool IsVisible =>_condition.Project != null && IsCloudDownloadedProject();

        public override bool CanExecute(object parameter) => _languageCloudService.IsLoggedIn() && _condition.Value;

        public override void Execute(object parameter)
        {
            // The task id is turned into text, parsed back as a Guid and converted with ToId(24).
            // Guid.Parse throws FormatException if that text is not a Guid, so Execute assumes the
            // condition holds a task with a Guid-shaped id.
            var taskId = Guid.Parse(_condition.SelectedTask.Id.ToString()).ToId(24);
            var url = string.Format(Constants.FileInOnlineEditorUrl, taskId);
            // The relative editor URL is localized for the tenant currently selected in the API
            // context before the browser is started.
            var localizedFileWebpage = _languageCloudUriHelper.GetLocalizedAccountWebpage(
                _languageCloudService.ApiContext.SelectedTenantId, url);

            _processStarter.StartBrowser(localizedFileWebpage);
        }
        private bool IsCloudDownloadedProject() =>
                _condition.Project.ProjectType == Garletor.ProjectApi.ProjectType.Cloud ||
                _condition.Project.ProjectType == Garletor.ProjectApi.ProjectType.LanguageCloud;

        private void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }
    }
}
