namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a standard project: one kept in a project folder of its own (not an in-place
    /// project).
    /// </summary>
    public class StandardProjectSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return project.ProjectType == ProjectType.Standard;
        }
    }
}
