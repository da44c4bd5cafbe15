using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Project = Garletor.ProjectApi.Implementation.Project;

namespace Garletor.TranslationStudio.LanguageCloud.Services
{
	/// <summary>
	/// Keeps the local copy of a project the cloud no longer has: the project becomes a local project (its files, tasks
	/// and settings stay) and is saved, so the user's work in it is not lost.
	/// </summary>
	public class LanguageCloudProjectDeletedService : ILanguageCloudProjectDeletedService
	{
		private readonly ILogger<LanguageCloudProjectDeletedService> _logger;

		public LanguageCloudProjectDeletedService(ILogger<LanguageCloudProjectDeletedService> logger)
		{
			_logger = logger;
		}

		/// <summary>
		/// The result is successful, with the project as its result, once the project is local and saved; a project of
		/// another kind, or one that can't be saved, gives an unsuccessful result with the reason.
		/// </summary>
		public Task<IProjectOperationResult> MakeLocalProjectAsync(IProject project)
		{
			return Task.Run<IProjectOperationResult>(() =>
			{
				if (!(project is Project localProject))
				{
					return new SimpleBooleanProjectOperationResult(false) { Result = new ArgumentException("Not a local project", nameof(project)) };
				}
				try
				{
					localProject.MakeLocal();
					localProject.Save();
					_logger.LogInformation("The cloud project {0} was deleted in the cloud and is kept as a local project", project.Guid);
					return new SimpleBooleanProjectOperationResult(true) { Result = project };
				}
				catch (Exception ex)
				{
					_logger.LogError(ex, "The deleted cloud project {0} could not be made local", project.Guid);
					return new SimpleBooleanProjectOperationResult(false) { Result = ex };
				}
			});
		}
	}
}
