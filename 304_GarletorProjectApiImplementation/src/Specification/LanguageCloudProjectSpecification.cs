namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a project of the language cloud, downloaded or not.
    /// </summary>
    public class LanguageCloudProjectSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return project.IsLCProject;
        }
    }
}
