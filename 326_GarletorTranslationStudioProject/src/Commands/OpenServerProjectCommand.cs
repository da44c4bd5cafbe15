/*
 * Manager command that opens a project from a server by launching the open-server-project wizard.
 * Its availability comes from the licence check alone, not from any selection. Each run reads the
 * saved filter settings and builds a GroupShare projects service from the injected client
 * factories and management service. It packs both into the wizard data and shows a new wizard
 * owned by the main window. The wizard is disposed when it finishes or is canceled.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls.Controls;
using MenuControlComboBox = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Services;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands
{
    public class OpenServerProjectCommand : AbstractManagerCommand, IManagerCommand
    {
        #region - fields and constructor -
        private readonly IStudioWindow _studioWindow;
        private readonly IOpenServerProjectWizardFactory _openServerProjectWizardFactory;
        /// <summary>
        /// Passed into the wizard data rather than used directly here.
        /// </summary>
        private readonly IServerConnectionService _serverConnectionService;
        
        private readonly IUserSettingsService _userSettingsService;
        /// <summary>
        /// These three are not used by the command itself; they only feed the
        /// GroupShareProjectsService built in Execute.
        /// </summary>
        private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IUserManagerClientFactory _userManagerClientFactory;

        public OpenServerProjectCommand(
            IStudioWindow studioWindow,
            IOpenServerProjectWizardFactory openServerProjectWizardFactory, 
            IServerConnectionService serverConnectionService,
            IUserSettingsService userSettingsService, 
            IProjectServerCommuteClientFactory projectServerCommuteClientFactory, 
            IProjectManagementService projectManagementService,
            IUserManagerClientFactory userManagerClientFactory)
        {
            _studioWindow = studioWindow;
            _openServerProjectWizardFactory = openServerProjectWizardFactory;
            _serverConnectionService = serverConnectionService;

            _userSettingsService = userSettingsService;
            _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
            _projectManagementService = projectManagementService;
            _userManagerClientFactory = userManagerClientFactory;
        }
        #endregion

        public IManagerCommandInfo Info
        {
            get
            {
                // A new info object is created on every read; unlike the file commands, nothing is
                // cached. The entry is tagged with MenuControlComboBox.IsFor.Open.
                return new ManagerCommandInfo(
                        ActionNames.OpenServerProject.ToString(),
                    StringResources.OpenServerProjectCommand_Name,
                    StringResources.OpenServerProjectCommand_ToolTip, 4,
                    MenuControlComboBox.IsFor.Open);
            }
        }

        public override bool CanExecute(object parameter)
        {
            // Depends only on the licence flag; the parameter and any current selection are
            // ignored.
            return LicenseUtils.AllowOpenRemoteProject;
        }

        public override void Execute(object parameter)
        {
            // The ProjectFilterBrowserControl settings group is handed to the wizard as its
            // Settings.
            var settings = _userSettingsService.UserSettings.GetSettingsGroup("ProjectFilterBrowserControl");
            // A fresh service is built for each run, so no service state from an earlier wizard is
            // reused.
            var groupShareProjectsService = new GroupShareProjectsService(_projectServerCommuteClientFactory, _projectManagementService, _userManagerClientFactory);
            var wizardData = new OpenServerProjectWizardData(_serverConnectionService){Settings = settings, GsProjectsService = groupShareProjectsService};

            var wizard = _openServerProjectWizardFactory.CreateWizard(wizardData, true);
            // Both handlers dispose the wizard, so it is released whether the user completes or
            // cancels; each lambda captures the local wizard variable.
            wizard.Finished += (sender, e) => wizard.Dispose();
            wizard.Canceled += (sender, e) => wizard.Dispose();

            wizard.Show(_studioWindow.DefaultOwnerWindow);
        }

        DrawingImage IManagerCommand.Icon
        {
            get { return Icon; }
            set { Icon = value; }
        }

        event EventHandler ICommand.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }
    }
}
