/*
 * Hands the support check and the return package launch to IReturnPackageHelper, passing the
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
    /// Opens the return package wizard for the project selected in the projects view.
    /// </summary>
    internal class CreateReturnPackageFromProjectAction : AbstractSelectedProjectAction
    {
        /// <summary>
        /// Decides support and runs the operation; ReturnPackageHelper accepts only a single
        /// project.
        /// </summary>
        private readonly IReturnPackageHelper _returnPackageHelper;

        public CreateReturnPackageFromProjectAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
            IProjectsViewService projectsViewService, IReturnPackageHelper returnPackageHelper)
            : base(studioWindow, projectManagementService, projectsViewService)
        {
            _returnPackageHelper = returnPackageHelper;
        }

        protected override bool AreProjectsSupported(IProject[] projects)
        {
            // Converts the array to a list; with ReturnPackageHelper, two or more projects give
            // false.
            return _returnPackageHelper.CanCreateReturnPackage(projects.ToList());
        }

        public override void Execute()
        {
            // ReturnPackageHelper checks CanCreateReturnPackage again, so an unsupported selection
            // does nothing.
            _returnPackageHelper.CreateReturnPackage(Projects.ToList());
        }
    }
}
