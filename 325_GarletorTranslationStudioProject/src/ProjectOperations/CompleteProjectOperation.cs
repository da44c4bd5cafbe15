using System;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Specification;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	/// <summary>
	/// Completes a project in progress: its documents open in the editor are closed (the user may save them, or cancel),
	/// the project is marked completed with the time, saved, and a published project's server is told its new status.
	/// A language cloud project may be completed once downloaded (the specification the composer gives); other
	/// projects while they are in progress and not disabled. Of what the composer gives it, the operation uses the editor
	/// (to close the documents), the exception handling and the log.
	/// </summary>
	public class CompleteProjectOperation : AbstractProjectOperation
	{
		private const string Id = "CompleteProjectOperation";
		private const string UpdateServerStatusOperationId = "UpdateServerProjectStatusOperation";

		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IEditorService _editorService;
		private readonly ILogger<CompleteProjectOperation> _logger;

		private readonly IProjectOperationSpecification _localProjectSpecification = new EveryProjectSpecification(new System.Collections.Generic.List<IProjectOperationSpecification>
		{
			new NotSpecification(new LanguageCloudProjectSpecification()),
			new InProgressProjectSpecification(),
			new NotSpecification(new DisabledProjectSpecification())
		});

		public CompleteProjectOperation(IProjectOperationSpecification specification,
			IMessageService messageService,
			IExceptionHandlingService exceptionHandlingService,
			IStudioWindow studioWindow,
			ITranslationProviderService translationProviderService,
			IEditorService editorService,
			IServerProjectService serverProjectService,
			IApiClientBuilder apiClientBuilder,
			ILanguageCloudService languageCloudService,
			ILogger<CompleteProjectOperation> logger,
			INotificationShower notificationShower,
			IApplicationDispatcher applicationDispatcher)
			: base(specification)
		{
			_exceptionHandlingService = exceptionHandlingService;
			_editorService = editorService;
			_logger = logger;
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			if (!Id.Equals(operationId, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			return project.IsLCProject ? base.IsAllowed(project, operationId) : _localProjectSpecification.IsSatisfiedBy(project);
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

			// The project's documents are closed first; a user who cancels closing one keeps the project in progress.
			if (_editorService != null && !_editorService.CloseAllDocuments(document => IsDocumentOfProject(document, project), true))
			{
				return new SimpleBooleanProjectOperationResult(false);
			}

			var info = projectImplementation.GeneralInfo;
			info.Status = Garletor.ProjectApi.Implementation.Xml.ProjectStatus.Completed;
			info.CompletedAt = DateTime.UtcNow;
			info.CompletedAtSpecified = true;
			project.Save();
			_logger?.LogInformation("Project {0} completed", project.Guid);

			if (project.IsPublished && project.AllowsOperation(UpdateServerStatusOperationId))
			{
				try
				{
					project.ExecuteOperation(UpdateServerStatusOperationId, args);
				}
				catch (Exception e)
				{
					// The project stays completed here; the server learns its status at the next synchronization.
					_exceptionHandlingService.HandleException(e);
				}
			}

			return new SimpleBooleanProjectOperationResult(true);
		}

		private static bool IsDocumentOfProject(IDocument document, IProject project)
		{
			var descriptor = document?.Descriptor as ITranslatableDocumentDescriptor;
			return descriptor?.Project != null && descriptor.Project.Guid == project.Guid;
		}

		public override bool Equals(object obj)
		{
			return obj is CompleteProjectOperation;
		}

		public override int GetHashCode()
		{
			return 40217311;
		}
	}
}
