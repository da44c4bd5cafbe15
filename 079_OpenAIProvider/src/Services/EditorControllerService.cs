/*
 * Waits for the editor's term recognition to finish and then reads its results, turning a
 * completion event into an awaitable task. The constructor subscribes to TermRecognitionCompleted,
 * and the handler completes whichever TaskCompletionSource is current. GetTerminologyAsync swaps
 * in a fresh one under _lock for each call and waits on it for up to three seconds. Dispose
 * unsubscribes and cancels any pending wait.
 */
using OpenAI.Provider.Utils;
using Garletor.Desktop.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OpenAI.Provider.Services
{
    public class EditorControllerService : IDisposable
    {
        /// <summary>
        /// A Lazy&lt;T&gt; built this way is thread-safe by default, so Instance creates one
        /// service on first access. The public constructor still allows more instances, each with
        /// its own event subscription.
        /// </summary>
        private static readonly Lazy<EditorControllerService> _lazyInstance = new Lazy<EditorControllerService>(() => new EditorControllerService());

        private readonly EditorController _editorController;
        /// <summary>
        /// Replaced on every GetTerminologyAsync call and read by the event handler; every access
        /// goes through _lock.
        /// </summary>
        private TaskCompletionSource<bool> _termRecognitionCompletedTcs;

        public EditorController EditorController => _editorController;

        private readonly object _lock = new object();

        public EditorControllerService()
        {
            _editorController = TelvoDex.Application.GetController<EditorController>();
            _editorController.TermRecognitionResultsController.TermRecognitionCompleted += TermRecognitionResultsController_TermRecognitionCompleted;

            lock (_lock)
            {
                _termRecognitionCompletedTcs = new TaskCompletionSource<bool>();
            }
        }

        public static EditorControllerService Instance => _lazyInstance.Value;

        private void TermRecognitionResultsController_TermRecognitionCompleted(object sender, EventArgs e)
        {
            lock (_lock)
            {
                // Completes only the current wait. TrySetResult has no effect if that task already
                // finished or was cancelled, so a late or repeated event changes nothing.
                _termRecognitionCompletedTcs?.TrySetResult(true);
            }
        }

        public async Task<List<TermRecognitionResult>> GetTerminologyAsync()
        {
            TaskCompletionSource<bool> currentRecognitionTcs;

            lock (_lock)
            {
                // A caller that is still waiting is cancelled, so its await throws and it returns
                // an empty list. Only the newest caller waits for the next completion event, and
                // an event raised before this call is not remembered.
                if (_termRecognitionCompletedTcs != null && !_termRecognitionCompletedTcs.Task.IsCompleted)
                {
                    _termRecognitionCompletedTcs.TrySetCanceled();
                }

                _termRecognitionCompletedTcs = new TaskCompletionSource<bool>();
                currentRecognitionTcs = _termRecognitionCompletedTcs;
            }

            try
            {
                var timeoutDuration = TimeSpan.FromSeconds(3);
                var timeoutTask = Task.Delay(timeoutDuration);
                var completedTask = await Task.WhenAny(currentRecognitionTcs.Task, timeoutTask);

                // On timeout the wait is cancelled and control falls through to the result read
                // after the try, so a slow recognition still yields whatever results exist.
                if (completedTask == timeoutTask)
                {
                    currentRecognitionTcs.TrySetCanceled();
                    _editorController.TermRecognitionResultsController.GetTermRecognitionResults();
                }
                else
                {
                    // Rethrows if the winning task was cancelled by a newer call or by Dispose,
                    // which lands in the OperationCanceledException handler.
                    await currentRecognitionTcs.Task;
                }
            }
            catch (OperationCanceledException)
            {
                return new List<TermRecognitionResult>();
            }
            catch (Exception)
            {
                return new List<TermRecognitionResult>();
            }

            return _editorController.TermRecognitionResultsController.GetTermRecognitionResults();
        }

        public void Dispose()
        {
            if (_editorController != null)
            {
                _editorController.TermRecognitionResultsController.TermRecognitionCompleted -= TermRecognitionResultsController_TermRecognitionCompleted;
            }

            lock (_lock)
            {
                _termRecognitionCompletedTcs?.TrySetCanceled();
            }
        }
    }
}
