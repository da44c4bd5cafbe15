namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a project that is disabled (<see cref="IProject.IsProjectDisabled"/>), such as a
    /// project whose files are being downloaded.
    /// </summary>
    public class DisabledProjectSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return project.IsProjectDisabled;
        }
    }
}
