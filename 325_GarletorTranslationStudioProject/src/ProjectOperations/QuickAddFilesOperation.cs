/*
 * Adds a caller-supplied list of file paths to a project folder. Execute runs the inherited
 * argument checks and reads the paths from the fourth argument slot. It then builds a
 * FileJobExecuter from the injected services plus a new wizard builder and returns whether that
 * executer reported success. IsAllowed requires both a case-insensitive id match and the
 * specification passed in at construction.
 */
using System;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	public class QuickAddFilesOperation : FileOperationsValidations, IProjectOperation
	{
		#region private fields

		private const string OperationId = "QuickAddFilesOperation";

		private readonly IMessageService _messageService;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IJobService _jobService;
		private readonly IServerProjectService _serverProjectService;
		private readonly IWizardBuilderFactory _wizardBuilderFactory;
		private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;

		#endregion

		#region public constructors

		public QuickAddFilesOperation(IProjectOperationSpecification specification, 
			IMessageService messageService, 
			IExceptionHandlingService exceptionHandlingService, 
			IJobService jobService, 
			IServerProjectService serverProjectService, 
			IWizardBuilderFactory wizardBuilderFactory,
			IBatchProcessingWizardDataBuilder wizardDataBuilder)
		{
			OperationSpecification = specification;
			_messageService = messageService;
			_exceptionHandlingService = exceptionHandlingService;
			_jobService = jobService;
			_serverProjectService = serverProjectService;
			_wizardBuilderFactory = wizardBuilderFactory;
			_wizardDataBuilder  = wizardDataBuilder;
		}

		#endregion

		#region IProjectOperation Members

		public IProjectOperationSpecification OperationSpecification
		{
			get; set;
		}

		public bool IsAllowed(IProject project, string operationId)
		{
			// The && short-circuits, so the specification is only evaluated for a matching id, in
			// any casing.
			return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) && OperationSpecification.IsSatisfiedBy(project);
		}

		public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			// validate input
			AddFilesValidateCommonArguments(args, out var fileData, out var owner, out var parentFolder);

			// Slot [3] must be a non-empty string[]. A missing, wrongly typed or empty list
			// returns a failed result instead of throwing, unlike bad entries in slots 0 to 2,
			// which throw from the inherited validation.
			if (!(args[3] is string[] filePathList) || filePathList.Length == 0)
			{
				return new SimpleBooleanProjectOperationResult {IsSuccesful = false};
			}

			// Each call asks the factory for a fresh wizard builder, so no builder state carries
			// over between executions.
			var fileExecuter = new FileJobExecuter(owner, _messageService, _exceptionHandlingService, _jobService, _serverProjectService, _wizardBuilderFactory.CreateBuilder(), _wizardDataBuilder);
			// The job request bundles the validated file data, the target folder and the paths in
			// the order they were given.
			var jobRequest = new QuickAddFileJobRequest(fileData, parentFolder, filePathList); 

			// The project handed to the executer comes from fileData.Project, not from the project
			// parameter, which Execute never reads.
			return new SimpleBooleanProjectOperationResult{ IsSuccesful = fileExecuter.ExecuteFileOperation(jobRequest, fileData.Project) };
		}

		public Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
		{
			throw new NotSupportedException();
		}

		#endregion

		/// <summary>
		/// Any two instances compare equal. The constant hash keeps GetHashCode consistent with
		/// that, so hashed collections treat every instance as the same operation.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is QuickAddFilesOperation;
		}

		public override int GetHashCode()
		{
			return 90008627;
		}
	}
}
