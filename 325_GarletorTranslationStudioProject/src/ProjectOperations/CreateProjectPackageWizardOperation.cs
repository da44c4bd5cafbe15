/*
 * Project operation that opens the create-package wizard either for the whole project or for a
 * chosen set of its files. IsAllowed requires a matching id, a license that permits package
 * creation, and the base specification. Execute picks the mode from whether any arguments were
 * passed, validates the project or the files first, and shows the wizard only after validation
 * passes. A failed validation gives an unsuccessful result; otherwise the result is successful and
 * carries the wizard's nullable return value.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class CreateProjectPackageWizardOperation : AbstractProjectOperation
    {
        private const string CreateProjectPackageWizardOperationId = "CreateProjectPackageWizardOperation";
        private readonly ILicensingService _licensingService;
        private readonly IProjectPackageValidator _projectPackageValidator;
        private readonly ICreatePackageWizardPresenter _createPackageWizardPresenter;

        public CreateProjectPackageWizardOperation(IProjectOperationSpecification projectOperationSpecification,
            ILicensingService licensingService, IProjectPackageValidator projectPackageValidator,
            ICreatePackageWizardPresenter createPackageWizardPresenter)
            : base(projectOperationSpecification)
        {
            _licensingService = licensingService;
            _projectPackageValidator = projectPackageValidator;
            _createPackageWizardPresenter = createPackageWizardPresenter;
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            // The checks short-circuit left to right, so the licensing service is only consulted
            // when the id matches, and the base check only when the license allows packaging.
            return CreateProjectPackageWizardOperationId.Equals(operationId) &&
                   LicenseUtils.AllowsPackageCreation(_licensingService) &&
                   base
                       .IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            bool? result;

            // Null or empty args selects whole-project mode; with arguments, only args[0] is read,
            // and it must be a project file array.
            if (args != null && args.Length > 0)
            {
                var files = args[0] as IProjectFile[];

                if (files == null)
                {
                    // The second argument names the offending parameter type in the exception.
                    throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument, "IProjectFile");
                }

                if (!_projectPackageValidator.ValidateFiles(project, files))
                {
                    return new SimpleBooleanProjectOperationResult(false);
                }

                result = _createPackageWizardPresenter.ShowCreateProjectPackageWizard(project, files);
            }
            else
            {
                if (!_projectPackageValidator.ValidateProject(project))
                {
                    return new SimpleBooleanProjectOperationResult(false);
                }

                result = _createPackageWizardPresenter.ShowCreateProjectPackageWizard(project);
            }

            // IsSuccesful is true even if the user cancelled the wizard; callers must read Result,
            // the wizard's nullable bool, for the user's choice.
            return new SimpleBooleanProjectOperationResult(true) { Result = result };
        }
    }
}
