using System.Linq;
using System.Threading.Tasks;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement
{
	/// <summary>
	/// Brings the cloud projects of the studio's list up to date through the projects' own operations,
	/// which the language cloud part adds to the program's project operations.
	/// </summary>
	internal class ProjectListSynchronizer : IProjectListSynchronizer
	{
		internal const string RefreshProjectOperationId = "RefreshProjectOperation";

		private readonly IProjectManagementService _projectManagementService;

		public ProjectListSynchronizer(IProjectManagementService projectManagementService)
		{
			_projectManagementService = projectManagementService;
		}

		/// <summary>
		/// Refreshes every listed cloud project that can be refreshed now; successful when each of them
		/// was, with the refreshed projects as the result.
		/// </summary>
		public IProjectOperationResult RefreshProjectsList()
		{
			var projects = _projectManagementService.Projects
				.Where(project => project.IsLCProject && project.AllowsOperation(RefreshProjectOperationId))
				.ToArray();
			var successful = projects.Select(project => project.ExecuteOperation(RefreshProjectOperationId).IsSuccesful).ToList();
			_projectManagementService.RefreshProjects();
			return new SimpleBooleanProjectOperationResult(successful.All(result => result)) { Result = projects };
		}

		public Task<IProjectOperationResult> RefreshProjectAsync(IProject project, string operation)
		{
			return project.ExecuteOperationAsync(operation);
		}
	}
}
