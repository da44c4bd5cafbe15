/*
 * Decides whether a project template can be made from a selection and starts the operation. Both
 * methods accept only a list holding exactly one non-null project; anything else makes the check
 * return false and the action do nothing.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.ProjectManagement.Helpers
{
    public class CreateProjectTemplateExecuter : ICreateProjectTemplateExecuter
    {
        private readonly IProjectManagementService _projectManagementService;
        private const string OperationId = "CreateProjectTemplateOperation";

        public CreateProjectTemplateExecuter(IProjectManagementService projectManagementService)
        {
            _projectManagementService = projectManagementService;
        }

        public bool CanCreateProjectTemplate(IList<IProject> projects)
        {
            if (projects == null || projects.Count != 1 || projects[0] == null)
            {
                return false;
            }

            // Both the license flag and the project's own permission for the operation id must
            // hold.
            return LicenseUtils.AllowProjectCreation && projects[0].AllowsOperation(OperationId);
        }

        public void CreateProjectTemplate(IList<IProject> projects)
        {
            if (projects == null || projects.Count != 1 || projects[0] == null)
            {
                return;
            }

            // Only the list shape is checked here; the license and permission checks are in
            // CanCreateProjectTemplate. The operation receives the management service and true as
            // its arguments.
            projects[0].ExecuteOperation(OperationId, new object[] { _projectManagementService, true });
        }
    }
}
