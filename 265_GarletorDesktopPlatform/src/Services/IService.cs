namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// A service that its service context starts when it is first asked for, and stops at the end.
    /// </summary>
    public interface IService
    {
        bool IsStarted { get; }

        void Start();

        void Stop();
    }
}
