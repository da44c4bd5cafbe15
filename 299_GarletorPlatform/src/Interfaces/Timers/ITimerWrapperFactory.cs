namespace Garletor.Platform.Interfaces.Timers
{
    public interface ITimerWrapperFactory
    {
        /// <summary>
        /// A timer that ticks every <paramref name="interval"/> milliseconds.
        /// </summary>
        ITimerWrapper GetTimer(double interval);

        ITimerWrapper GetTimer();
    }
}
