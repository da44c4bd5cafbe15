namespace Garletor.StudioServer.ProjectServer.Package
{
    /// <summary>
    /// The generation of a project server, which decides the service path its clients call.
    /// </summary>
    public enum ServerVersion
    {
        ProjectServer2014,
        ProjectServer2017
    }
}
