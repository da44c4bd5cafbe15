using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model.ProjectTemplates;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.ProjectManagement.Templates
{
	/// <summary>
	/// The server template window's model: the servers the user has connections to, the project
	/// templates of the server picked (listed by the server's commute client once the user is signed
	/// in) and the local folder the chosen template is downloaded to.
	/// </summary>
	public class OpenServerTemplateWindowModel : ViewModelBase, IOpenServerTemplateWindowModel
	{
		private readonly IServerConnectionService _serverConnectionService;
		private readonly IMessageService _messageService;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IApplicationDispatcher _applicationDispatcher;
		private Window _window;
		private string _selectedServer;

		public OpenServerTemplateWindowModel(IServerConnectionService serverConnectionService, IMessageService messageService,
			IExceptionHandlingService exceptionHandlingService, IProjectServerCommuteClientFactory projectServerCommuteClientFactory,
			IProjectManagementService projectManagementService, IApplicationDispatcher applicationDispatcher)
		{
			_serverConnectionService = serverConnectionService;
			_messageService = messageService;
			_exceptionHandlingService = exceptionHandlingService;
			_projectServerCommuteClientFactory = projectServerCommuteClientFactory;
			_projectManagementService = projectManagementService;
			_applicationDispatcher = applicationDispatcher;

			AvailableServers = new ObservableCollection<string>();
			ProjectTemplates = new ObservableCollection<ProjectTemplateInfo>();
			Location = CommonPaths.DefaultProjectTemplatesLocation;
			ShowServersCommand = new DelegateCommand(OnShowServers);
			OpenLocationCommand = new DelegateCommand(OnOpenLocation);
			HelpCommand = new HelpCommand();
		}

		public ICommand ShowServersCommand { get; }

		public ICommand HelpCommand { get; }

		public ICommand OpenLocationCommand { get; }

		public ObservableCollection<string> AvailableServers { get; }

		public ObservableCollection<ProjectTemplateInfo> ProjectTemplates { get; }

		public string Title => StringResources.OpenServerTemplateWindow_Title;

		public bool IsAddingTemplatesInProgress
		{
			get => Get(() => IsAddingTemplatesInProgress);
			set => Set(() => IsAddingTemplatesInProgress, value);
		}

		/// <summary>
		/// Picking a server lists its templates; the user is asked to sign in first where needed.
		/// </summary>
		public string SelectedServer
		{
			get => _selectedServer;
			set
			{
				if (_selectedServer == value)
				{
					return;
				}

				_selectedServer = value;
				RaisePropertyChanged(nameof(SelectedServer));
				LoadTemplates();
			}
		}

		public string Location
		{
			get => Get(() => Location);
			set => Set(() => Location, value);
		}

		public ProjectTemplateInfo SelectedTemplate
		{
			get => Get(() => SelectedTemplate);
			set => Set(() => SelectedTemplate, value);
		}

		/// <summary>
		/// A template of the server is picked, a folder is named and no listing is under way.
		/// </summary>
		[DependsUpon(nameof(SelectedTemplate))]
		[DependsUpon(nameof(Location))]
		[DependsUpon(nameof(IsAddingTemplatesInProgress))]
		public bool CanFinish => SelectedTemplate != null && !string.IsNullOrWhiteSpace(Location) && !IsAddingTemplatesInProgress;

		public void AttachToServerConnectionServiceEvents()
		{
			_serverConnectionService.ServerConnectionsChanged += OnServerConnectionsChanged;
		}

		public void DetachFromServerConnectionServiceEvents()
		{
			_serverConnectionService.ServerConnectionsChanged -= OnServerConnectionsChanged;
		}

		public bool? GetDialogResult()
		{
			return _window?.DialogResult;
		}

		/// <summary>
		/// Lists the servers of the user's connections; the server picked stays picked while it is
		/// still listed, else the first is picked.
		/// </summary>
		public void LoadAvailableServers()
		{
			var selected = SelectedServer;
			AvailableServers.Clear();
			foreach (var server in _serverConnectionService.Servers)
			{
				AvailableServers.Add(server.ToString());
			}

			SelectedServer = AvailableServers.Contains(selected) ? selected : AvailableServers.FirstOrDefault();
		}

		public void SetWindow(Window openServerTemplateWindow)
		{
			_window = openServerTemplateWindow;
		}

		private void LoadTemplates()
		{
			ProjectTemplates.Clear();
			SelectedTemplate = null;
			if (string.IsNullOrEmpty(SelectedServer))
			{
				return;
			}

			try
			{
				if (_serverConnectionService.EnsureUserLoggedOn(new Uri(SelectedServer), true) != LogonStatus.Success)
				{
					_messageService.ShowWarning(string.Format(StringResources.ManageTemplatesWindow_LoggedOnToServerMessage, SelectedServer), StringResources.ManageTemplatesWindow_LogonFailed);
					return;
				}

				// The commute client of a project server takes the server's address under the "ps." scheme.
				var commuteClient = _projectServerCommuteClientFactory.CreateCommuteClient(new Uri("ps." + SelectedServer));
				var server = SelectedServer;
				IsAddingTemplatesInProgress = true;
				commuteClient.GetProjectTemplatesAsync().ContinueWith(task => _applicationDispatcher.Invoke(() => ShowTemplates(server, task)));
			}
			catch (Exception ex)
			{
				IsAddingTemplatesInProgress = false;
				_exceptionHandlingService.HandleException(ex);
			}
		}

		/// <summary>
		/// A listing that comes back after another server was picked is dropped.
		/// </summary>
		private void ShowTemplates(string server, Task<List<ProjectTemplateInfo>> task)
		{
			if (server != SelectedServer)
			{
				return;
			}

			IsAddingTemplatesInProgress = false;
			if (task.IsFaulted)
			{
				_exceptionHandlingService.HandleException(task.Exception.GetBaseException());
				return;
			}

			foreach (var template in task.Result.OrderBy(t => t.Name, StringComparer.CurrentCultureIgnoreCase))
			{
				ProjectTemplates.Add(template);
			}
		}

		private void OnShowServers()
		{
			if (_serverConnectionService.ShowManageServersDialog())
			{
				LoadAvailableServers();
			}
		}

		private void OnServerConnectionsChanged(object sender, EventArgs e)
		{
			_applicationDispatcher.Invoke(LoadAvailableServers);
		}

		private void OnOpenLocation()
		{
			var folder = CommonPaths.ShowFolderSelectionDialog(Location, StringResources.OpenServerTemplateWindow_Title);
			if (!string.IsNullOrEmpty(folder))
			{
				Location = folder;
			}
		}
	}
}
