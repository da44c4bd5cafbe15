using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	/// <summary>
	/// Takes a completed project back into progress (the composer's specification: a completed project that is not a
	/// language cloud project and not disabled): it is marked in progress again, without its completion time, saved, and
	/// a published project's server is told its new status. The job service and server project service the composer
	/// gives are not needed for this.
	/// </summary>
	public class RevertToInProgressProjectOperation : AbstractProjectOperation
	{
		private const string Id = "RevertToInProgressProjectOperation";
		private const string UpdateServerStatusOperationId = "UpdateServerProjectStatusOperation";

		public RevertToInProgressProjectOperation(IProjectOperationSpecification specification, IJobService jobService, IServerProjectService serverProjectService)
			: base(specification)
		{
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			if (project == null)
			{
				throw new ArgumentNullException(nameof(project));
			}
			if (!(project is Garletor.ProjectApi.Implementation.Project projectImplementation))
			{
				throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
			}

			var info = projectImplementation.GeneralInfo;
			info.Status = Garletor.ProjectApi.Implementation.Xml.ProjectStatus.Started;
			info.CompletedAtSpecified = false;
			project.Save();

			if (project.IsPublished && project.AllowsOperation(UpdateServerStatusOperationId))
			{
				var result = project.ExecuteOperation(UpdateServerStatusOperationId, args);
				if (!result.IsSuccesful)
				{
					return result;
				}
			}

			return new SimpleBooleanProjectOperationResult(true);
		}

		public override bool Equals(object obj)
		{
			return obj is RevertToInProgressProjectOperation;
		}

		public override int GetHashCode()
		{
			return 58307129;
		}
	}
}
