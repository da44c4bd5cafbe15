/*
 * Checks whether a single selected project allows its settings operation and runs that operation
 * after confirming the logon status. Both methods require a list with exactly one non-null
 * project; otherwise the check returns false and the open does nothing.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Helpers
{
    public class OpenProjectSettingsExecuter : IOpenProjectSettingsExecuter
    {
        private const string OpenSettingsOperationId = "OpenSettingsOperation";

        private readonly IProjectManagementService _projectManagementService;
        private readonly IServerProjectService _serverProjectService;

        public OpenProjectSettingsExecuter(IProjectManagementService projectManagementService, IServerProjectService serverProjectService)
        {
            _projectManagementService = projectManagementService;
            _serverProjectService = serverProjectService;
        }

        public bool CanOpenProjectSettings(IList<IProject> projects)
        {
            if (projects == null || projects.Count != 1 || projects[0] == null)
            {
                return false;
            }

            // No license check is involved here, unlike the template executer; only the project's
            // permission for the operation id decides.
            return projects[0].AllowsOperation(OpenSettingsOperationId);
        }

        public void OpenProjectSettings(IList<IProject> projects)
        {
            if (projects == null || projects.Count != 1 || projects[0] == null)
            {
                return;
            }

            LogonStatusChecker logonStatusChecker = new LogonStatusChecker(projects[0], _serverProjectService);
            // A false status ends the method without running the operation, so settings open only
            // when the check passes.
            var status = logonStatusChecker.CheckLogonStatus();
            if (!status)
            {
                return;
            }
            // The second operation argument is null here, where the template executer passes true.
            projects[0].ExecuteOperation(OpenSettingsOperationId, new object[] { _projectManagementService, null });
        }
    }
}
