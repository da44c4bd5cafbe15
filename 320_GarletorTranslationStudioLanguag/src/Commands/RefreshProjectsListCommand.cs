/*
 * Reloads the cloud projects list, first making sure an account is logged in. Execute checks the
 * API context and, if needed, asks the service to log in with the login dialog shown. It stops if
 * there is still no logged-in account; otherwise it queues the refresh on the dispatcher.
 * CanExecute always returns true, so the login check happens only inside Execute.
 */
using System;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Controls.Controls;
using MenuControlComboBox = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class RefreshProjectsListCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IProjectManagementService _projectManagementService;
        private IManagerCommandInfo _managerCommandInfo;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IApplicationDispatcher _dispatcher;

        public RefreshProjectsListCommand(ILanguageCloudService languageCloudService, IProjectManagementService projectManagementService, IApplicationDispatcher dispatcher)
        {
            _languageCloudService = languageCloudService;
            _projectManagementService = projectManagementService;
            _dispatcher = dispatcher;
        }

        public IManagerCommandInfo Info
        {
            get
            {
                // The info is built on first access and cached, so every later read returns the
                // same object.
                if (_managerCommandInfo == null)
                {
                    _managerCommandInfo = new ManagerCommandInfo(ActionNames.RefreshProjectsList.ToString(), StringResources.RefreshProjectsListAction_Text,
                        StringResources.RefreshProjectsListAction_ToolTip, 0, MenuControlComboBox.IsFor.Both);
                }
                return _managerCommandInfo;
            }
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            if (!_languageCloudService.ApiContext.HasAccountLoggedIn)
            {
                _languageCloudService.EnsureLoggedIn(new LoginInformation() { ShowLoginDialog = true });
                // The login attempt is not assumed to succeed: the state is read again, and the
                // command returns quietly if no account is logged in.
                if (!_languageCloudService.ApiContext.HasAccountLoggedIn)
                {
                    return;
                }
            }

            // BeginInvoke queues the refresh and does not wait for it, so Execute returns before
            // the list is refreshed; the true flag is passed straight through.
            _dispatcher.BeginInvoke(new Action(() =>
            {
                _projectManagementService.RefreshCloudProjectsList(true);
            }));
        }
    }
}
