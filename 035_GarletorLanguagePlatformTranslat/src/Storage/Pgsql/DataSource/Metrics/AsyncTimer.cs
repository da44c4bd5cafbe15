/*
 * Runs an async callback repeatedly on a background task. After the optional due time, the loop
 * awaits the callback, ignores any exception it throws, and then waits one period before the next
 * run. The period is counted from the end of each callback, so runs never overlap. The constructor
 * starts the loop at once. Dispose cancels the shared CancellationTokenSource, which cuts short a
 * pending period wait and ends the loop once a running callback finishes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.Pgsql.DataSource.Metrics
{
    /// <summary>
    /// Async timer helper.
    /// </summary>
    internal sealed class AsyncTimer : IDisposable
    {
        private readonly Func<Task> _timerCallback;
        private TimeSpan _dueTime;
        private TimeSpan _period;
        private readonly CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncTimer"/> class.
        /// </summary>
        /// <param name="period">The period.</param>
        /// <param name="timerCallback">The timer callback.</param>
        /// <param name="dueTime">The due time.</param>
        public AsyncTimer(TimeSpan period, Func<Task> timerCallback, TimeSpan? dueTime = null)
        {
            _timerCallback = timerCallback ?? throw new ArgumentNullException(nameof(timerCallback));
            _period = period;
            _dueTime = dueTime ?? TimeSpan.Zero;
            _cancellationTokenSource = new CancellationTokenSource();
            // The token passed here only keeps the task from starting if the source is already
            // cancelled; after that, the loop checks the token itself.
            Task.Run(LoopAsync, _cancellationTokenSource.Token);
        }

        private async Task LoopAsync()
        {
            // This first delay ignores the token, so a Dispose during it is noticed only by the
            // check that follows.
            await Task.Delay(_dueTime);

            if (_cancellationTokenSource.IsCancellationRequested) return;

            while (!_cancellationTokenSource.IsCancellationRequested)
            {
                // Exceptions are discarded so that one failing run does not stop the later ones.
                try
                {
                    await _timerCallback();
                }
                catch
                {
                }
                // wait more...
                await WaitAsync();
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing) return;
            // This only signals the stop; a callback that is already running still completes.
            _cancellationTokenSource?.Cancel();
        }

        private async Task WaitAsync()
        {
            try
            {
                // Cancellation ends this delay early with TaskCanceledException, which is caught
                // so that the loop condition can then exit.
                await Task.Delay(_period, _cancellationTokenSource.Token);
            }
            catch (TaskCanceledException)
            {
                // This is normal 
            }
        }
    }
}
