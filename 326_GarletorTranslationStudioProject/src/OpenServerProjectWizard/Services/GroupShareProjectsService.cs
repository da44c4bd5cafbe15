using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Services
{
	/// <summary>
	/// Reads a project server for the project browser: its organizations through the user manager, and
	/// the projects published in an organization through the server's commute client (the server's
	/// address with the "ps." prefix), filtered by the browser's name and due date options. The queries
	/// run on the thread pool; a cancelled token ends them before they start and before their result
	/// is handed back.
	/// </summary>
	public class GroupShareProjectsService : IGroupShareProjectsService
	{
		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
		private readonly IUserManagerClientFactory _userManagerClientFactory;

		public GroupShareProjectsService(IProjectServerCommuteClientFactory commuteClientFactory, IProjectManagementService projectManagementService,
			IUserManagerClientFactory userManagerClientFactory)
		{
			_commuteClientFactory = commuteClientFactory;
			_userManagerClientFactory = userManagerClientFactory;
		}

		public Task<ResourceGroup[]> GetOrganizations(Uri server, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				using (var client = _userManagerClientFactory.Create(server.AbsoluteUri))
				{
					var resourceGroups = client.GetResourceGroupHierarchy() ?? new ResourceGroup[0];
					cancellationToken.ThrowIfCancellationRequested();
					return resourceGroups;
				}
			}, cancellationToken);
		}

		public Task<ServerProject[]> GetServerProjects(Uri server, ProjectBrowserFilterOptions options, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				var commuteClient = _commuteClientFactory.CreateCommuteClient(server.GetProjectServerQualifiedUri());
				var projects = commuteClient.GetPublishedProjects(options.LocationPath, options.ShowItemsInSubFolders, options.StatusList);
				cancellationToken.ThrowIfCancellationRequested();
				return projects == null
					? new ServerProject[0]
					: projects.Where(options.IsMatchingExtendedFilter).ToArray();
			}, cancellationToken);
		}
	}
}
