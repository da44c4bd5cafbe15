namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Opens a project published on a project server as a local project.
    /// </summary>
    public interface IOpenServerProjectOperation : IPackageOperation
    {
    }
}
