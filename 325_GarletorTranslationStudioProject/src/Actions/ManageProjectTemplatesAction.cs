/*
 * Opens the project template manager as a modal dialog. The constructor only stores the services
 * it receives. Each Execute builds a fresh object graph from them: first a model for picking
 * templates over a server connection. Then comes the main template-management model, which gets
 * that server model, a new project upgrader and the same server, client factory and message
 * services. Finally the model goes to the display service as a dialog. Nothing is kept between
 * runs, so every opening starts from new models.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.ProjectUpgrade;
using Garletor.TranslationStudio.ProjectManagement.Templates;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class ManageProjectTemplatesAction : AbstractAction
    {
        private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
        private readonly IDisplayService _displayService;
        private readonly IStudioWindow _studioWindow;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IServerConnectionService _serverConnectionService;
        private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IMessageService _messageService;
		private readonly ILoggerFactory _loggerFactory;

        public ManageProjectTemplatesAction(
            IProjectManagementService projectManagementService, IMessageService messageService, IProjectSettingsDialogBuilder projectSettingsDialogBuilder, IDisplayService displayService, IStudioWindow studioWindow, IExceptionHandlingService exceptionHandlingService, IServerConnectionService serverConnectionService, IProjectServerCommuteClientFactory projectServerCommuteClientFactory, IApplicationDispatcher applicationDispatcher, ILoggerFactory loggerFactory)
        {
            _projectManagementService = projectManagementService;
            _messageService = messageService;
            _projectSettingsDialogBuilder = projectSettingsDialogBuilder;
            _displayService = displayService;
            _studioWindow = studioWindow;
            _exceptionHandlingService = exceptionHandlingService;
            _serverConnectionService = serverConnectionService;
            _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
            _applicationDispatcher = applicationDispatcher;
			_loggerFactory = loggerFactory;
        }

        public override void Execute()
        {
            // Built first because the template manager model takes it as a constructor argument.
            // It shares the server connection service, client factory and dispatcher with the rest
            // of the graph.
            var openServerTemplateWindowModel = new OpenServerTemplateWindowModel(_serverConnectionService, _messageService, _exceptionHandlingService, _projectServerCommuteClientFactory, _projectManagementService, _applicationDispatcher);
            // A new ProjectUpgrader, with its own FileWrapper and the injected logger factory, is
            // created on each call. Each dialog therefore works with its own upgrader instance.
            var model = new ManageTemplatesWindowModel(_projectManagementService, _messageService, _projectSettingsDialogBuilder, _studioWindow, _exceptionHandlingService, new ProjectUpgrader(_messageService, new FileWrapper(), _loggerFactory), _displayService, openServerTemplateWindowModel, _projectServerCommuteClientFactory, _serverConnectionService);
            // ShowDialog is typed by the window interface and the model interface, so the model
            // passed here must implement IManageTemplatesWindowModel.
            _displayService.ShowDialog<IWindow<IManageTemplatesWindowModel>, IManageTemplatesWindowModel>(model);
        }
    }
}
