/*
 * Creates the thread-pool timers that code starts and stops through IThreadPoolTimer.
 */
namespace Garletor.Platform.Interfaces.Timers
{
    public interface IThreadPoolTimerFactory
    {
        IThreadPoolTimer GetTimer();
    }
}
