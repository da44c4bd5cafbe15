using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels
{
    /// <summary>
    /// The open server project wizard's first page: the server, among those the user has connections to, and the
    /// project chosen in the project browser.
    /// </summary>
    public class SelectProjectViewModel : ViewModelBase, IWizardPageViewModel
    {
        private readonly IOpenServerProjectWizardData _data;

        public SelectProjectViewModel(IOpenServerProjectWizardData data)
        {
            _data = data ?? throw new ArgumentNullException(nameof(data));
        }

        public IServerConnectionService ServerConnectionService => _data.ServerConnectionService;

        public IList<Uri> Servers
        {
            get => Get(() => Servers);
            private set => Set(() => Servers, value);
        }

        public Uri SelectedServer
        {
            get => Get(() => SelectedServer);
            set => Set(() => SelectedServer, value);
        }

        public ServerProject SelectedProject
        {
            get => Get(() => SelectedProject);
            set => Set(() => SelectedProject, value);
        }

        public string ErrorMessage
        {
            get => Get(() => ErrorMessage);
            private set => Set(() => ErrorMessage, value);
        }

        /// <summary>
        /// Lists the servers and starts on the wizard's server (else the first one) and project.
        /// </summary>
        public void Load()
        {
            Servers = _data.ServerConnectionService?.Servers?.ToList() ?? new List<Uri>();
            SelectedServer = _data.ServerUri ?? Servers.FirstOrDefault();
            SelectedProject = _data.ServerProject;
        }

        public bool Validate()
        {
            if (SelectedServer == null)
            {
                ErrorMessage = StringResources.ProjectBrowserControl_SelectServer;
                return false;
            }
            if (SelectedProject == null)
            {
                ErrorMessage = StringResources.OpenServerProjectWizard_SelectProject_NoProject;
                return false;
            }
            ClearErrors();
            return true;
        }

        public void Save()
        {
            // Another project chosen: the location page proposes a folder for it anew.
            if (_data.ServerProject == null || _data.ServerProject.ProjectId != SelectedProject.ProjectId)
            {
                _data.ClientLocation = null;
            }
            _data.ServerUri = SelectedServer;
            _data.ServerProject = SelectedProject;
        }

        public void ClearErrors()
        {
            ErrorMessage = null;
        }

        public void Dispose()
        {
        }
    }
}
