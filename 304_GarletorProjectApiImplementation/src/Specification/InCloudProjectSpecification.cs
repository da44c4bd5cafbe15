namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a project that is only in the cloud: it is listed, but not downloaded to this
    /// machine yet.
    /// </summary>
    public class InCloudProjectSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return project.IsCloudBased;
        }
    }
}
