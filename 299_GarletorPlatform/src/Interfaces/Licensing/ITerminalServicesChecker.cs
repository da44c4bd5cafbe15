namespace Garletor.Platform.Interfaces.Licensing
{
    /// <summary>
    /// Tells whether the application runs in a terminal services (remote desktop) session.
    /// </summary>
    public interface ITerminalServicesChecker
    {
        bool IsTerminalServicesEnabled();
    }
}
