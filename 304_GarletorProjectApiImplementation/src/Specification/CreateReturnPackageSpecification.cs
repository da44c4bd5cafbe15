namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a project a return package can be made of: one opened from a project package.
    /// </summary>
    public class CreateReturnPackageSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return project.IsImported;
        }
    }
}
