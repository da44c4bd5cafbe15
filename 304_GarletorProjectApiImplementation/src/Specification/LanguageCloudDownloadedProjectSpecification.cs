namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a language cloud project that has been downloaded to this machine.
    /// </summary>
    public class LanguageCloudDownloadedProjectSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return project.IsLCProject && !project.IsCloudBased;
        }
    }
}
