namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a secure project, whose documents are kept from being copied out.
    /// </summary>
    public class SecureProjectSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return project.IsSecure;
        }
    }
}
