using Garletor.ProjectApi;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    /// <summary>
    /// Condition that makes sure that either there is only one project selected or 
    /// the active project view is in focus
    /// </summary>
    public class SingleSelectedOrCurrentProjectCondition : SelectedOrCurrentProjectCondition
    {
        /// <summary>
        /// This must contain one project
        /// </summary>
        protected override bool AreProjectsSupported(IProject[] projects)
        {
            // Both an empty array and several projects fail; only Length 1 satisfies the
            // condition.
            return projects.Length == 1;
        }
    }
}
