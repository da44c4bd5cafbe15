namespace Garletor.Platform.Interfaces.Timers
{
    /// <summary>
    /// Measures elapsed time.
    /// </summary>
    public interface IStopWatch
    {
        void Start();

        void Stop();

        void Reset();

        double TotalSeconds { get; }
    }

    public interface IStopWatchFactory
    {
        /// <summary>
        /// A new, stopped stop watch.
        /// </summary>
        IStopWatch GetStopWatch();
    }
}
