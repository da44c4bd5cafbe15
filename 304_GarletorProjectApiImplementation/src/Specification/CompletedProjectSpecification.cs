namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a completed project.
    /// </summary>
    public class CompletedProjectSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return project.Status == ProjectStatus.Completed;
        }
    }
}
