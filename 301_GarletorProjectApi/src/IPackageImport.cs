namespace Garletor.ProjectApi
{
    /// <summary>
    /// The import of a package into a project.
    /// </summary>
    public interface IPackageImport : IPackageOperation
    {
    }
}
