namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// A local project, which can be saved to the cloud: neither a cloud project nor one in the cloud.
    /// </summary>
    public class SaveToCloudSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return !project.IsLCProject && !project.IsCloudBased;
        }
    }
}
