using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Commands;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    /// <summary>
    /// The license feature gate and the Ctrl+Alt+G shortcut are read from these attributes.
    /// Removing them changes who can run the action and how it is invoked.
    /// </summary>
    [LicensedFeature("AllowOpenRemoteProject")]
    [Shortcut(Keys.G|Keys.Control | Keys.Alt)]
    public sealed class OpenServerProjectAction : AbstractAction
    {
        // The command is made when the action runs: it carries a WPF icon, whose type Mono's class loader can't load,
        // and a field of its type would keep this action, and with it every action of the window, from loading.
        private readonly Func<System.Windows.Input.ICommand> _openServerProjectCommand;

        public OpenServerProjectAction(
            IOpenServerProjectWizardFactory factory,
            IStudioWindow studioWindow,
            IServerConnectionService serverConnectionService,
            IUserSettingsService userSettingsService,
            IProjectServerCommuteClientFactory projectServerCommuteClientFactory,
            IProjectManagementService projectManagementService,
			IUserManagerClientFactory userManagerClientFactory)
        {
            // All of the injected services are handed straight to the command, which does the
            // actual wizard and server work.
            _openServerProjectCommand = () => new OpenServerProjectCommand(studioWindow, factory, serverConnectionService, userSettingsService, projectServerCommuteClientFactory, projectManagementService, userManagerClientFactory);
        }

        public override void Execute()
        {
            // Passing a null parameter means the command starts without a preselected server or
            // project.
            _openServerProjectCommand().Execute(null);
        }
    }
}
