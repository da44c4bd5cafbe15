namespace Garletor.Platform.Interfaces
{
    /// <summary>
    /// Work that runs once the application has started and its main window is up.
    /// </summary>
    public interface IStudioStartupAction
    {
        void Execute();
    }
}
