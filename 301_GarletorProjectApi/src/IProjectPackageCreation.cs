namespace Garletor.ProjectApi
{
    /// <summary>
    /// The creation of a project package from a project.
    /// </summary>
    public interface IProjectPackageCreation : IPackageCreation, IPackageOperation
    {
    }
}
