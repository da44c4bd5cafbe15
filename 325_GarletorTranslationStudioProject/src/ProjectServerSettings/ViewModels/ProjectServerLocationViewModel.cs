using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade.Nulls;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
	/// <summary>
	/// Where a project is published: one of the project servers the user works with (managed in the servers dialog)
	/// and a location (organization) on it, picked in the server's browser.
	/// </summary>
	public class ProjectServerLocationViewModel : LoadingViewModel
	{
		private readonly IProjectServersFacade _serversFacade;
		private ProjectServerLocation _serverLocation = new ProjectServerLocation();
		private IEnumerable<string> _servers = Enumerable.Empty<string>();

		public ProjectServerLocationViewModel()
			: this(ServiceLocator.Default.Resolve<IMessenger>(), ServiceLocator.Default.Resolve<IProjectServersFacade>())
		{
		}

		public ProjectServerLocationViewModel(IMessenger messenger, IProjectServersFacade serversFacade)
			: base(messenger)
		{
			_serversFacade = serversFacade ?? new NullProjectServersFacade();
			ManageServersCommand = new DelegateCommand(ManageServers);
			BrowseLocationCommand = new DelegateCommand(BrowseLocation, () => !string.IsNullOrEmpty(SelectedServer));
			Messages.Register<RefreshMessage>(message => LoadServers());
			Messages.Register<RefreshServersMessage>(message => LoadServers());
		}

		public ICommand ManageServersCommand { get; }

		public DelegateCommand BrowseLocationCommand { get; }

		public ProjectServerLocation ServerLocation
		{
			get => _serverLocation;
			set
			{
				SetProperty(ref _serverLocation, value ?? new ProjectServerLocation());
				OnPropertyChanged(nameof(SelectedServer));
				OnPropertyChanged(nameof(Location));
				BrowseLocationCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// The addresses of the servers the user works with.
		/// </summary>
		public IEnumerable<string> Servers
		{
			get => _servers;
			private set => SetProperty(ref _servers, value);
		}

		/// <summary>
		/// A location belongs to its server: another server clears it.
		/// </summary>
		public string SelectedServer
		{
			get => ServerLocation.Server;
			set
			{
				if (ServerLocation.Server == value)
				{
					return;
				}

				ServerLocation.Server = value;
				ServerLocation.Location = null;
				OnPropertyChanged();
				OnPropertyChanged(nameof(Location));
				BrowseLocationCommand.RaiseCanExecuteChanged();
			}
		}

		public string Location => ServerLocation.Location;

		/// <summary>
		/// Lists the servers; where the location's server is not among them and only one is, that one is picked.
		/// </summary>
		public Task LoadServers()
		{
			return Load(async () =>
			{
				var servers = (await _serversFacade.GetAllServers()).Select(server => server.AbsoluteUri).ToList();
				Servers = servers;
				if (!servers.Contains(SelectedServer) && servers.Count == 1)
				{
					SelectedServer = servers[0];
				}
			});
		}

		private void ManageServers()
		{
			_serversFacade.ShowManageServersDialog();
			Messages.Send(new RefreshServersMessage(this));
		}

		/// <summary>
		/// The server's browser starts at the location picked; cancelled, it leaves the location as it was.
		/// </summary>
		private void BrowseLocation()
		{
			var server = new Uri(SelectedServer);
			if (!_serversFacade.CanBrowseForLocation(server))
			{
				return;
			}

			var location = _serversFacade.ShowBrowserServerLocation(server, Location);
			if (!string.IsNullOrEmpty(location))
			{
				ServerLocation.Location = location;
				OnPropertyChanged(nameof(Location));
			}
		}
	}
}
