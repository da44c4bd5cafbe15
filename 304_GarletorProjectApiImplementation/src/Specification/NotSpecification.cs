namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by the projects the specification it wraps is not satisfied by.
    /// </summary>
    public class NotSpecification : IProjectOperationSpecification
    {
        private readonly IProjectOperationSpecification _specification;

        public NotSpecification(IProjectOperationSpecification specification)
        {
            _specification = specification;
        }

        public bool IsSatisfiedBy(IProject project)
        {
            return !_specification.IsSatisfiedBy(project);
        }
    }
}
