/*
 * Hands the support check and the wizard launch to ICreateProjectPackageHelper, passing the
 * projects the base selected-project action holds.
 */
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.Packaging.Helpers;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    /// <summary>
    /// Opens the project package wizard for the project selected in the projects view.
    /// </summary>
    internal class CreateProjectPackageFromProjectAction : AbstractSelectedProjectAction
    {
        /// <summary>
        /// Decides whether packaging is possible and opens the wizard; this action holds no logic
        /// of its own.
        /// </summary>
        private readonly ICreateProjectPackageHelper _createProjectPackageHelper;

        public CreateProjectPackageFromProjectAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
            IProjectsViewService projectsViewService, ICreateProjectPackageHelper createProjectPackageHelper)
            : base(studioWindow, projectManagementService, projectsViewService)
        {
            _createProjectPackageHelper = createProjectPackageHelper;
        }

        protected override bool AreProjectsSupported(IProject[] projects)
        {
            // Converts the array to a list for the helper, which alone decides support.
            return _createProjectPackageHelper.CanCreateProjectPackage(projects.ToList());
        }

        public override void Execute()
        {
            // Projects comes from the base class. It is passed as a list, and whether to proceed
            // is left to the helper.
            _createProjectPackageHelper.CreateProjectPackage(Projects.ToList());
        }
    }
}
