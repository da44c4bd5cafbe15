/*
 * Lets the user pick a server and an organization location for publishing. It then checks on the
 * server that publishing is possible. Choosing a server writes the wizard model's ServerUri,
 * clears the location, and logs on through stored credentials when the browser is not already
 * bound to that server. The logon status gates the location browse command. OnShow loads the
 * server list and preselects the model's server. Submit validates the location and server locally,
 * then runs a server check job and shows an error for the first failed condition.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
	using Garletor.Desktop.Platform.ServerConnectionPlugin;
	using Garletor.Desktop.Platform.Services;
	using Garletor.Platform.UI.Wizard.Framework;
	using Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser;
	using Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.Helpers;
	using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Windows.Forms;
	using System.Windows.Input;
	using Garletor.Platform.Interfaces.UI;
	using Garletor.Platform.UI.Command;
	using Garletor.ProjectApi.Server;
	using Garletor.Desktop.Platform.Interfaces;

	public class ServerLocationViewModel : AbstractWizardPageViewModel<IPublishProjectSharedWizardData>
	{
		private readonly IServerConnectionService _serverConnectionService;
		private readonly IMessageService _messageService;
		private readonly IJobService _jobService;
		private readonly IBrowserDialogSupport _serverLocationBrowser;
		private readonly ITranslationProviderServerBuilder _serverBuilder;
		private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		/// <summary>
		/// Set by the SelectedServer setter and read by EnableControls to decide whether locations
		/// can be browsed.
		/// </summary>
		private LogonStatus _logonStatus;

		public ServerLocationViewModel(
			IServerConnectionService serverConnectionService,
			IMessageService messageService,
			IJobService jobService,
			ITranslationProviderServerBuilder serverBuilder,
			IBrowserFactory browserFactory,
			IIconsProvider iconsProvider,IProjectServerCommuteClientFactory projectServerCommuteClientFactory,
			IExceptionHandlingService exceptionHandlingService)
		{
			PageTitle = StringResources.PublishProjectWizard_UserInputPublishProjectWizard_UserInputPage_Title;
			PageDescription = StringResources.PublishProjectWizard_UserInputPage_SubTitle;
			Icon = iconsProvider.ServerProjectActionsIcons[nameof(Api.Common.ActionNames.PublishProject)] as System.Windows.Media.DrawingImage;
			_serverConnectionService = serverConnectionService;
			_messageService = messageService;
			_jobService = jobService;
			_serverBuilder = serverBuilder;
			_projectServerCommuteClientFactory = projectServerCommuteClientFactory;
			_serverLocationBrowser = browserFactory.GetLocationServerBrowser();
			_exceptionHandlingService = exceptionHandlingService;
			Servers = new ObservableCollection<Uri>();

			// Browsing locations is enabled only when a server is selected and logon succeeded;
			// browsing servers is always enabled.
			BrowseLocationsCommand = new RelayCommand(OnLocationsOpened, EnableControls);
			BrowseServersCommand = new RelayCommand(OnServersDialogOpened, () => true);
		}

		public override string HelpId => "Publish_Project_Details";

		public ICommand BrowseServersCommand { get; }

		public ICommand BrowseLocationsCommand { get; }

		public ObservableCollection<Uri> Servers
		{
			get => Get(() => Servers);
			set => Set(() => Servers, value);
		}

		public Uri SelectedServer
		{
			get => Get(() => SelectedServer);
			set
			{
				// The model is updated before Set, so it takes the value even when it equals the
				// current selection and nothing below runs.
				_model.ServerUri = value;
				if (Set(() => SelectedServer, value))
				{
					// A location belongs to one server, so any change of server clears it.
					SelectedLocation = null;
					if (value != null)
					{
						// Credentials are requested only when the browser has no server yet or one
						// with a different URI; otherwise the existing connection is reused.
						if (_serverLocationBrowser.TranslationProviderServer == null || _serverLocationBrowser.TranslationProviderServer.Uri != value)
						{
							var credentials = _serverConnectionService.GetUserCredentials(value, true);
							if (credentials == null)
							{
								// A null credential result counts as a cancelled logon, which
								// keeps the location browse command disabled while the server
								// stays selected.
								_logonStatus = LogonStatus.Cancelled;
								return;
							}

							_logonStatus = LogonStatus.Success;
							_serverLocationBrowser.TranslationProviderServer = _serverBuilder.BuildTranslationProviderServer(credentials, value);
						}
						else
						{
							_logonStatus = LogonStatus.Success;
						}
					}
				}
			}
		}

		public string SelectedLocation
		{
			get => Get(() => SelectedLocation);
			set => Set(() => SelectedLocation, value);
		}

		private void OnServersDialogOpened()
		{
			_serverConnectionService.ShowManageServersDialog();

			// The list is cleared before reloading so servers added or removed in the dialog
			// replace the old entries.
			Servers.Clear();

			LoadServers(SelectedServer);
		}

		private void OnLocationsOpened()
		{
			var serverBrowser = _serverLocationBrowser.BrowserDialog;
			if (serverBrowser.ShowDialog(_serverLocationBrowser as IWin32Window) == DialogResult.OK)
			{
				// The browser's selected object is cast to a resource group; its path becomes both
				// the shown location and the model's organization path.
				var resourceGroup = (GARLETOR.ApiClientSDK.GS.Models.ResourceGroup)serverBrowser.SelectedServerObject;
				SelectedLocation = resourceGroup.Path;
				_model.OrganizationPath = resourceGroup.Path;
			}
		}

		internal void LoadServers(Uri defaultServer)
		{
			SelectedLocation = null;

			// Servers are appended to the existing collection; callers that need a fresh list
			// clear it first.
			foreach (var server in _serverConnectionService.Servers)
			{
				Servers.Add(server);
			}

			Uri serverToSelect = null;
			if (defaultServer != null)
			{
				// Servers are matched by AbsoluteUri, so equal addresses match even when the Uri
				// instances differ.
				serverToSelect = Servers.FirstOrDefault(s => s.AbsoluteUri == defaultServer.AbsoluteUri);
			}

			if (serverToSelect == null)
			{
				// When the previous server is not found, the organization path saved for it no
				// longer applies and is cleared.
				_model.OrganizationPath = null;
			}

			// A single configured server is selected automatically when nothing else matched; with
			// none or several, the selection stays null.
			if (serverToSelect == null && Servers.Count == 1)
			{
				serverToSelect = Servers.First();
			}

			SelectedServer = serverToSelect;
		}

		private bool EnableControls()
		{
			return SelectedServer != null && _logonStatus == LogonStatus.Success;
		}

		public bool ValidateChildren()
		{
			// Location is checked before server, so with neither chosen only the location error is
			// shown.
			return ValidateLocation() &&
				   ValidateServer();
		}

        private bool ValidateServer()
		{
			if (SelectedServer == null)
			{
				_messageService.ShowError(StringResources.PleaseSelectAServer);
				return false;
			}

			return true;
		}

		private bool ValidateLocation()
		{
			if (SelectedLocation == null)
			{
				_messageService.ShowError(StringResources.PleaseSelectALocation);
				return false;
			}

			// A valid location is copied into the model here, so the model holds the last location
			// that passed validation.
			_model.OrganizationPath = SelectedLocation;
			return true;
		}

		public override void OnShow(bool navigatesForward)
		{
			// The server saved in the model is selected again when the page is shown.
			LoadServers(_model.ServerUri);
		}

        public override bool Submit()
        {
            if (!ValidateChildren())
            {
                return false;
            }

            return ValidateOnServer();
		}

        public override bool OnCancel()
		{
			// Cancelling goes ahead only when the user answers Yes.
			return _messageService.AskYesNoQuestion(StringResources.AreYouSureYouWantToCancel) == Buttons.Yes;
		}

        private bool ValidateOnServer()
        {
            // The job's Error, HasPublishPermission, PublishStatus and IsNameValid are read right
            // after ScheduleJob; the checks follow that order and stop at the first failure.
            var job = new CheckServerLocationOnServerWorker(_model, _projectServerCommuteClientFactory);

            _jobService.ScheduleJob(job);

            if (job.Error != null)
            {
                _exceptionHandlingService.HandleException(job.Error);
                return false;
            }

            if (!job.HasPublishPermission)
            {
                _messageService.ShowError(StringResources.ProjectPublishNoPermission);
                return false;
            }

            // Any status other than Unpublished stops submission, including one not covered by a
            // case below, which shows no message.
            if (job.PublishStatus != CheckServerLocationOnServerWorker.Status.Unpublished)
            {
                switch (job.PublishStatus)
                {
                    case CheckServerLocationOnServerWorker.Status.Published:
                        _messageService.ShowError(StringResources.ProjectPublishProjectAlreadyPublished);
                        break;

                    case CheckServerLocationOnServerWorker.Status.Publishing:
                        _messageService.ShowError(StringResources.ProjectPublishProjectPublishing);
                        break;

                    case CheckServerLocationOnServerWorker.Status.Unknown:
                        _messageService.ShowError(StringResources.ProjectPublishProjectPublishUnknown);
                        break;
                }

                return false;
            }

            // The name check comes last, so a name conflict is reported only when permission and
            // publish status are both acceptable.
            if (!job.IsNameValid)
            {
                _messageService.ShowError(StringResources.ProjectNameAlreadyInUseOnServer);
                return false;
            }

            return true;
        }
    }
}
