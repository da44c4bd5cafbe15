/*
 * Runs spell checking on a background thread: queued segment items are dequeued, filtered with
 * SpellCheckHelper, checked through GetSpellingErrorsLogic and reported through
 * SpellCheckItemComplete or, on failure, SpellCheckExceptionOccured. Start, Pause, Continue and
 * Stop share one lock and the _started and _pause flags. Start must come first, because the other
 * three log a warning and return while the worker is not started. Pause makes the thread leave its
 * loop, Continue replaces that thread with a new one, and Stop ends the thread and replaces the
 * queue with an empty one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.SpellChecking.Api;
using Garletor.TranslationStudio.Editor.HelperClasses;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    internal class SpellCheckerWorker
    {
        #region Field Members

        private Thread _spellCheckerThread;
        private readonly object _lockObject = new object();
        /// <summary>
        /// Set under the lock but read without it by the background loop, which exits once it sees
        /// true.
        /// </summary>
        private bool _pause;
        private bool _started;
        /// <summary>
        /// Replaced by Reset, so any items still queued when Stop runs are dropped.
        /// </summary>
        private SpellCheckerQueueSet _queue;
        private readonly GetSpellingErrorsLogic _getSpellingErrorsLogic;
        private readonly ILogger _log;
        private readonly IMessageService _messageService;

        #endregion

        #region Constructors

        public SpellCheckerWorker(ISpellChecker spellChecker, IMessageService messageService, ILoggerFactory loggerFactory)
        {
            _getSpellingErrorsLogic = new GetSpellingErrorsLogic(spellChecker, loggerFactory.CreateLogger<GetSpellingErrorsLogic>());
            _log = loggerFactory.CreateLogger<SpellCheckerWorker>();

            // Gives the worker an empty queue in the not-started, not-paused state.
            Reset();
            _messageService = messageService;
        }

        #endregion

        #region Events

        public event EventHandler<SpellCheckItemCompleteEventArgs> SpellCheckItemComplete;
        public event EventHandler<SpellCheckExceptionEventArgs> SpellCheckExceptionOccured;

        #endregion

        #region Properties

        public ISpellChecker SpellChecker
        {
            get => _getSpellingErrorsLogic.SpellChecker;
            set => _getSpellingErrorsLogic.SpellChecker = value;
        }

        #endregion
        #region Public Methods

        public void Start()
        {
            _log.LogDebug("Start() called.");

            lock (_lockObject)
            {
                if (_started)
                {
                    _log.LogWarning(@"Start: Start() was called but worker is already started");
                    return;
                }

                _started = true;

                //if we are already in a start call, then don't start the thread again
                //this can happen if a segment is opened in a project which is not active.
                //the spell checker initialises, and when it grabs its settings from the
                //project, this calls back into Start() again.
                StartThread();
            }
        }
        public void Pause()
        {
            _log.LogDebug("Pause() called.");

            lock (_lockObject)
            {
                if (!_started)
                {
                    _log.LogWarning(@"Pause: Pause() was called but worker is not started");
                    return;
                }

                // Repeated Pause calls are ignored, so the queue is paused only once.
                if (!_pause)
                {
                    _pause = true;
                    _queue.Pause();
                }
            }
        }

        public void Continue()
        {
            _log.LogDebug("Continue() called.");

            lock (_lockObject)
            {
                if (!_started)
                {
                    _log.LogWarning(@"Continue: Continue() was called but worker is not started");
                    return;
                }

                if (_pause)
                {
                    // Waits for the paused thread to leave its loop before clearing the flag.
                    TerminateSpellCheckThread();
                    // The flag is cleared only after the old thread has finished or been aborted,
                    // so that thread cannot resume its loop alongside the new one.
                    _pause = false;

                    StartThread();
                    _queue.Continue();
                }
            }
        }

        public void Stop()
        {
            _log.LogDebug("Stop() called.");

            lock (_lockObject)
            {
                if (!_started)
                {
                    _log.LogWarning(@"Stop: Stop() was called but worker is not started");
                    return;
                }

                TerminateSpellCheckThread();

                Reset();
            }
        }

        /// <summary>
        /// Called with _lockObject already held. Monitor locks are re-entrant, so the nested Pause
        /// call takes the same lock again. When called from Continue, _pause is already true and
        /// Pause does nothing more.
        /// </summary>
        private void TerminateSpellCheckThread()
        {
            // Join the spell checker thread so that isn't accessing
            // segments in the document when the document is closed

            Pause();

            // The thread gets one second to see the pause flag and leave its loop; if it is still
            // running after that, it is aborted.
            var joined = _spellCheckerThread.Join(1000);
            if (!joined)
            {
                _log.LogDebug(@"TerminateSpellCheckThread: Thread Join failed (timed out), so Aborting the spell checker thread)");
                _spellCheckerThread.Abort();
            }
        }

        public void Enqueue(SpellCheckerQueueItem item)
        {
            _queue.Enqueue(item);
        }

        #endregion

        #region Helper Methods

        private void StartThread()
        {
            // Lowest priority and background status keep the checker from competing with the UI or
            // keeping the process alive, and the UI culture is copied so that text produced on the
            // thread uses the same language.
            _spellCheckerThread = new Thread(ThreadRun) { IsBackground = true, Priority = ThreadPriority.Lowest, CurrentUICulture = Thread.CurrentThread.CurrentUICulture, Name = "SpellCheckerThread" };
            _spellCheckerThread.Start();
        }

        private void Reset()
        {
            _queue = new SpellCheckerQueueSet();
            _started = false;
            _pause = false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ThreadRun()
        {
            _log.LogDebug("ThreadRun() called. (Spell checker background thread is running.)");

            try
            {
                while (!_pause)
                {
                    var item = _queue.Dequeue();
                    // Items whose segment has no parent paragraph unit are dropped without raising
                    // any event.
                    if (item != null && item.SegmentContainer.Segment.ParentParagraphUnit != null)
                    {
                        if (SpellCheckHelper.ShouldSpellCheckItem(item.SegmentContainer))
                        {
                            List<SpellingError> spellingErrors = null;
                            try
                            {
                                spellingErrors = _getSpellingErrorsLogic.Execute(item.SegmentContainer);
                            }
                            catch (Exception exception)
                            {
                                // A failed item is put back in the queue before the exception is
                                // reported, so it is tried again.
                                _queue.Enqueue(item, true);
                                SpellCheckExceptionOccured?.Invoke(this, new SpellCheckExceptionEventArgs(exception));
                            }

                            // If the item is queued again, as it is after the failure above, its
                            // result is discarded and no completion event is raised; it is checked
                            // again on a later pass.
                            if (_queue.Contains(item)) continue;

                            // If a pause was requested during the check, the item is put back
                            // instead of being reported, so it is checked again after Continue.
                            if (_pause)
                            {
                                _queue.Enqueue(item, true);
                            }
                            else
                            {
                                SpellCheckItemComplete?.Invoke(this, new SpellCheckItemCompleteEventArgs(item.SegmentContainer, spellingErrors));
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception exception)
            {
                // Any other exception ends the loop after its message is shown. _started stays
                // set, so the worker still counts as started.
                _messageService.ShowInformation(exception.Message);
            }

            _log.LogDebug("ThreadRun() exiting. (Spell checker background thread is exiting.)");
        }
        #endregion
    }
}
