using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade.Nulls;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.Helpers;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
	/// <summary>
	/// The project servers the user works with, through the server connection service: listed, managed in its
	/// dialog, and browsed for a location (organization) in the server's browser once the user is logged on.
	/// </summary>
	public class ProjectServersFacade : IProjectServersFacade
	{
		private readonly IServerConnectionService _serverConnectionService;
		private readonly Func<IBrowserDialogSupport> _locationBrowser;
		private readonly Func<ITranslationProviderServerBuilder> _serverBuilder;

		public ProjectServersFacade()
			: this(CreateServerConnection(),
				() => StudioPluginManager.Resolve<IBrowserFactory>().GetLocationServerBrowser(),
				() => StudioPluginManager.Resolve<ITranslationProviderServerBuilder>())
		{
		}

		public ProjectServersFacade(IServerConnectionService serverConnectionService, Func<IBrowserDialogSupport> locationBrowser,
			Func<ITranslationProviderServerBuilder> serverBuilder)
		{
			_serverConnectionService = serverConnectionService;
			_locationBrowser = locationBrowser;
			_serverBuilder = serverBuilder;
		}

		/// <summary>
		/// The program's server connection service; without the server connection plug-in there are no servers.
		/// </summary>
		public static IServerConnectionService CreateServerConnection()
		{
			return GlobalServices.Context.TryGetService(out IServerConnectionService service) ? service : new NullServerConnectionService();
		}

		public Task<IEnumerable<Uri>> GetAllServers()
		{
			return Task.FromResult(_serverConnectionService.Servers.ToList().AsEnumerable());
		}

		public void ShowManageServersDialog()
		{
			_serverConnectionService.ShowManageServersDialog();
		}

		/// <summary>
		/// Logs the user on where needed.
		/// </summary>
		public bool CanBrowseForLocation(Uri serverUrl)
		{
			return _serverConnectionService.GetUserCredentials(serverUrl, true) != null;
		}

		/// <summary>
		/// The path of the organization the user picks; cancelled, the path given.
		/// </summary>
		public string ShowBrowserServerLocation(Uri serverUrl, string givenPath)
		{
			var credentials = _serverConnectionService.GetUserCredentials(serverUrl, true);
			if (credentials == null)
			{
				return givenPath;
			}

			var browser = _locationBrowser();
			browser.TranslationProviderServer = _serverBuilder().BuildTranslationProviderServer(credentials, serverUrl);
			var dialog = browser.BrowserDialog;
			if (dialog.ShowDialog(browser as IWin32Window) != DialogResult.OK)
			{
				return givenPath;
			}

			return (dialog.SelectedServerObject as ResourceGroup)?.Path ?? givenPath;
		}
	}
}
