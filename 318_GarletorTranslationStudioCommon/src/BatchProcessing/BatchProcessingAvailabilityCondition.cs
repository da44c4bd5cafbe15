using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	/// <summary>
	/// Tells whether batch tasks may run on projects: the batch processing wizard's task sequences and the projects
	/// view's batch task commands are enabled by it.
	/// </summary>
	public static class BatchProcessingAvailabilityCondition
	{
		/// <summary>
		/// Batch processing runs on projects that are all there and none of them disabled.
		/// </summary>
		public static bool IsAllowed(params IProject[] projects)
		{
			return projects != null && projects.Length > 0 && projects.All(project => project != null && !project.IsProjectDisabled);
		}

		/// <summary>
		/// The task template may run on the project when batch processing is allowed on it; a task sequence (a complex
		/// template) does not run on a project of the cloud, whose tasks run one at a time.
		/// </summary>
		public static bool IsAllowed(IProject project, ITaskTemplate taskTemplate)
		{
			if (!IsAllowed(project) || taskTemplate == null)
			{
				return false;
			}

			return !(taskTemplate is IComplexTaskTemplate) || !project.IsLCProject;
		}
	}
}
