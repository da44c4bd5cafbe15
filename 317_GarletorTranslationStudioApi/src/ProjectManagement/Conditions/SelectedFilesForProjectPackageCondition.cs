/*
 * Allows a project package action only when every selected file passes
 * ProjectPackageData.IsFileAllowedInProjectPackage.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class SelectedFilesForProjectPackageCondition : SelectedFileCondition
    {
        public SelectedFilesForProjectPackageCondition(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            // All returns true for an empty array, and the base file check is not combined in.
            return files.All(ProjectPackageData.IsFileAllowedInProjectPackage);
        }
    }
}
