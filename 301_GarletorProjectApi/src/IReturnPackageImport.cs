namespace Garletor.ProjectApi
{
    /// <summary>
    /// The import of a return package into the project it was made from.
    /// </summary>
    public interface IReturnPackageImport : IPackageImport, IPackageOperation
    {
    }
}
