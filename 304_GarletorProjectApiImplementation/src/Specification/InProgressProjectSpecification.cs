namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a project in progress.
    /// </summary>
    public class InProgressProjectSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return project.Status == ProjectStatus.InProgress;
        }
    }
}
