/*
 * Runs the return-package wizard as a project operation. IsAllowed accepts only the exact id
 * "CreateReturnPackageOperation" and then hands over to the base specification check. Execute
 * passes the project to the injected wizard presenter.
 */
using System;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	public class CreateReturnPackageOperation : AbstractProjectOperation
	{
		#region private fields

		private const string CreateReturnPackageOperationId = "CreateReturnPackageOperation";

		private readonly IReturnPackageWizardPresenter _returnPackageWizardPresenter;

		#endregion

		#region public constructors

		public CreateReturnPackageOperation(IProjectOperationSpecification projectOperationSpecification,
			IReturnPackageWizardPresenter returnPackageWizardPresenter) : base(projectOperationSpecification)
		{
			_returnPackageWizardPresenter = returnPackageWizardPresenter;
		}

		#endregion

		#region public methods

		/// <summary>
		/// The result is fixed at true before the presenter runs. Only an exception from the
		/// presenter stops it being returned. Neither operationId nor args is read; the presenter
		/// gets Guid.Empty and two nulls for its remaining parameters.
		/// </summary>
		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			var result = new SimpleBooleanProjectOperationResult(true);

			_returnPackageWizardPresenter.CreateReturnPackage(project, Guid.Empty, null, null);
			return result;
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			// This is an ordinal, case-sensitive comparison, so an id with different casing is
			// rejected before the specification is consulted.
			return CreateReturnPackageOperationId.Equals(operationId) && base.IsAllowed(project, operationId);
		}

		#endregion
	}
}
