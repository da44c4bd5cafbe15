namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// Handles a change of a job's status.
    /// </summary>
    public delegate void JobEventHandler(IJob job);
}
