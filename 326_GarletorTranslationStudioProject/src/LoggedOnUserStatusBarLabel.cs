using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    /// <summary>
    /// Shows in the status bar the user signed in to the server of the current project, while that project is
    /// published; clicking it tells the server, organization and user.
    /// </summary>
    public class LoggedOnUserStatusBarLabel : IDisposable
    {
        private ICommandBarLabel _label;
        private IProjectManagementService _projectManagementService;
        private IIdentityInfoCache _identityInfoCache;
        private IMessageService _messageService;

        /// <summary>
        /// The other services are those the window's server actions take; the label reads the current project,
        /// the signed-in users and shows its message.
        /// </summary>
        public ICommandBarLabel Create(IInternalUIFactory uiFactory, IJobService jobService, IProjectManagementService projectManagementService,
            IIdentityInfoCache identityInfoCache, IMessageService messageService, IStudioWindow window, IExceptionHandlingService exceptionHandlingService,
            IProjectServerCommuteClientFactory projectServerCommuteClientFactory, IWizardBuilder wizardBuilder, IUserManagerClientFactory userManagerClientFactory)
        {
            _projectManagementService = projectManagementService;
            _identityInfoCache = identityInfoCache;
            _messageService = messageService;

            _label = uiFactory.CreateStatusBarLabel("ProjectServerLoggedOnUserStatusBarLabel");
            _label.SizingMode = CommandBarLabelSizingMode.AdjustWidthToContent;
            _label.Click += Label_Click;
            _projectManagementService.CurrentProjectChanged += CurrentProjectChanged;
            Update();
            return _label;
        }

        private void CurrentProjectChanged(object sender, EventArgs e)
        {
            Update();
        }

        /// <summary>
        /// The label's text for a project: the user signed in to its server, or that nobody is; empty for a project
        /// that is not published.
        /// </summary>
        internal static string GetText(IProject project, IIdentityInfoCache identityInfoCache)
        {
            if (project == null || !project.IsPublished || project.PublishProjectOperation?.UnqualifiedServerUri == null)
            {
                return string.Empty;
            }

            var server = project.PublishProjectOperation.UnqualifiedServerUri;
            var credentials = identityInfoCache.ContainsKey(server.AbsoluteUri) ? identityInfoCache.GetUserCredentials(server.AbsoluteUri) : null;
            return credentials == null
                ? string.Format(StringResources.LoggedOnUserStatusBarLabel_NotSignedIn, server.Host)
                : string.Format(StringResources.LoggedOnUserStatusBarLabel_SignedIn, credentials.UserName, server.Host);
        }

        private void Update()
        {
            var project = _projectManagementService.CurrentProject;
            _label.Text = GetText(project, _identityInfoCache);
            _label.ToolTipText = string.IsNullOrEmpty(_label.Text) ? string.Empty
                : string.Format(StringResources.LoggedOnUserStatusBarLabel_ToolTip, project.PublishProjectOperation.ServerUri, project.PublishProjectOperation.OrganizationPath);
            _label.Visible = !string.IsNullOrEmpty(_label.Text);
        }

        private void Label_Click(object sender, EventArgs e)
        {
            Update();
            if (!string.IsNullOrEmpty(_label.Text))
            {
                _messageService.ShowInformation(_label.Text + Environment.NewLine + _label.ToolTipText);
            }
        }

        public void Dispose()
        {
            if (_projectManagementService != null)
            {
                _projectManagementService.CurrentProjectChanged -= CurrentProjectChanged;
            }
            if (_label != null)
            {
                _label.Click -= Label_Click;
                _label.Dispose();
            }
        }
    }
}
