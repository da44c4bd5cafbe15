namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a project the project package wizard makes packages of: a project of this machine
    /// that was not opened from a package and is not a language cloud project.
    /// </summary>
    public class CreateProjectPackageWizardSpecification : IProjectOperationSpecification
    {
        public bool IsSatisfiedBy(IProject project)
        {
            return !project.IsImported && !project.IsLCProject;
        }
    }
}
