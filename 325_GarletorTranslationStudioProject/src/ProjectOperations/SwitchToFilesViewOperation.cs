/*
 * Switches the project management view to the files view when run under the set-current-project
 * operation id, and reports success.
 */
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	public class SwitchToFilesViewOperation : IProjectOperation
	{
		/// <summary>
		/// Same id as SetCurrentProjectOperation, so this operation answers to the set-current
		/// request rather than to an id of its own.
		/// </summary>
		private const string SetCurrentProjectOperationId = "ProjectOperation_SetCurrentProject";
		private readonly IProjectManagementService _service;
		private readonly IApplicationDispatcher _applicationDispatcher;

		public SwitchToFilesViewOperation(IProjectManagementService service, IApplicationDispatcher applicationDispatcher)
		{
			_service = service;
			_applicationDispatcher = applicationDispatcher;
		}

		public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			_service.SwitchToFileView();

			return new SimpleBooleanProjectOperationResult(true);
		}

		public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
		{
			// Goes through the injected application dispatcher, so the switch runs on the UI
			// thread, and the result is returned only after that awaited call completes.
			await _applicationDispatcher.InvokeAsync(() =>
			{
				_service.SwitchToFileView();
			});

			return new SimpleBooleanProjectOperationResult(true);
		}

		public bool IsAllowed(IProject project, string operationId)
		{
			return SetCurrentProjectOperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			return obj is SwitchToFilesViewOperation;
		}

		public override int GetHashCode()
		{
			return 54647132;
		}
	}
}
