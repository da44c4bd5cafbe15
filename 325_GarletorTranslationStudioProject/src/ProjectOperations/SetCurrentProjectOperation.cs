/*
 * Makes the given project the current project of the project management service, as one step of a
 * composed set-current operation.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	public class SetCurrentProjectOperation : IProjectOperation
	{
		private const string SetCurrentProjectOperationId = "ProjectOperation_SetCurrentProject";
		private readonly IProjectManagementService _service;

		public SetCurrentProjectOperation(IProjectManagementService service)
		{
			_service = service;
		}

		public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			_service.CurrentProject = project;

			return new SimpleBooleanProjectOperationResult(true);
		}

		public Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
		{
			// Runs Execute on the WPF application dispatcher and returns the dispatcher's Task, so
			// the assignment happens on the UI thread whichever thread calls this.
			return Application.Current.Dispatcher.InvokeAsync(() =>
			{
				return Execute(project, operationId, args);
			}).Task;
		}

		public bool IsAllowed(IProject project, string operationId)
		{
			// Ignores the project and compares only the id, case-insensitively.
			return SetCurrentProjectOperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			// Every instance equals every other, matching the fixed hash code below.
			return obj is SetCurrentProjectOperation;
		}

		public override int GetHashCode()
		{
			return 23488165;
		}
	}
}
