using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.SpellChecking.Api;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// Checks a document's target segments as the user works: every segment once when the document is opened,
    /// then each segment that was edited, once it has not been edited for a tick of the timed buffer. The checks
    /// run on the spell checker worker's thread; their results come back on the thread that started the checker.
    /// </summary>
    internal class OnTheFlySpellChecker
    {
        /// <summary>
        /// How long a segment must rest between edits before it is checked again.
        /// </summary>
        private const int TickInterval = 500;

        private readonly TranslatableDocument _document;
        private readonly SpellCheckerWorker _worker;
        private readonly ISpellCheckTimedBuffer _buffer = new LagTSpellCheckTimedBuffer();
        private readonly Dictionary<ISegmentContainerNode, IReadOnlyCollection<SpellingError>> _errors = new Dictionary<ISegmentContainerNode, IReadOnlyCollection<SpellingError>>();
        private readonly ILogger _log;
        private SynchronizationContext _synchronizationContext;
        private System.Windows.Forms.Timer _timer;
        private bool _stopped;

        public OnTheFlySpellChecker(TranslatableDocument document, ISpellChecker spellChecker, ILoggerFactory loggerFactory)
        {
            _document = document;
            _log = loggerFactory.CreateLogger<OnTheFlySpellChecker>();
            _worker = new SpellCheckerWorker(spellChecker, GlobalServices.MessageService, loggerFactory);
            _worker.SpellCheckItemComplete += Worker_SpellCheckItemComplete;
            _worker.SpellCheckExceptionOccured += Worker_SpellCheckExceptionOccured;
        }

        /// <summary>
        /// A segment was checked; its errors (none when it is spelt right) are given.
        /// </summary>
        public event EventHandler<SegmentSpellingCheckedEventArgs> SegmentChecked;

        /// <summary>
        /// Queues the segments and starts the worker.
        /// </summary>
        public void Start(IEnumerable<ISegmentContainerNode> segments)
        {
            _synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            foreach (var segment in segments)
            {
                _worker.Enqueue(new SpellCheckerQueueItem(segment));
            }
            _timer = new System.Windows.Forms.Timer { Interval = TickInterval };
            _timer.Tick += Timer_Tick;
            _timer.Start();
            _worker.Start();
        }

        public void Pause()
        {
            _timer?.Stop();
            _worker.Pause();
        }

        public void Continue()
        {
            _worker.Continue();
            _timer?.Start();
        }

        /// <summary>
        /// Stops the worker (the segments waiting are dropped) and the timer.
        /// </summary>
        public void Stop()
        {
            if (_stopped)
            {
                return;
            }
            _stopped = true;
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
            _worker.Stop();
            _buffer.Clear();
        }

        /// <summary>
        /// The errors last found in the segment.
        /// </summary>
        public IReadOnlyCollection<SpellingError> GetSpellingErrors(ISegmentContainerNode segment)
        {
            return segment != null && _errors.TryGetValue(segment, out var errors) ? errors : new SpellingError[0];
        }

        /// <summary>
        /// Marks the target segments an edit touched, to be checked once they rest.
        /// </summary>
        public void OnContentChanged(DocumentContentChangedEventArgs e)
        {
            if (_stopped || e == null || !ReferenceEquals(e.Document, _document.NativeBilingualDocument?.Target))
            {
                return;
            }
            var segments = new HashSet<ISegmentContainerNode>();
            var range = e.AffectedRange;
            if (range == null || !range.IsValid)
            {
                segments.UnionWith(_document.TargetSegments);
            }
            else
            {
                AddSegmentOf(range.From, segments);
                AddSegmentOf(range.Upto, segments);
            }
            foreach (var segment in segments)
            {
                _buffer.Add(new SpellCheckerQueueItem(segment));
            }
        }

        private static void AddSegmentOf(Position position, ISet<ISegmentContainerNode> segments)
        {
            var segment = FilterFrameworkUtilities.FindParentSegmentContainerNode(position?.Node);
            if (segment != null)
            {
                segments.Add(segment);
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _buffer.Tick();
            foreach (var item in _buffer.GetItemsToCheck())
            {
                _buffer.Remove(item);
                _worker.Enqueue(item);
            }
        }

        private void Worker_SpellCheckItemComplete(object sender, SpellCheckItemCompleteEventArgs e)
        {
            _synchronizationContext.Post(state =>
            {
                if (_stopped)
                {
                    return;
                }
                var errors = e.SpellingErrors ?? new SpellingError[0];
                _errors[e.Segment] = errors;
                SegmentChecked?.Invoke(this, new SegmentSpellingCheckedEventArgs(e.Segment, errors.ToList()));
            }, null);
        }

        private void Worker_SpellCheckExceptionOccured(object sender, SpellCheckExceptionEventArgs e)
        {
            _log.LogWarning(e.Exception, "Spell checking a segment failed; it is checked again.");
        }
    }
}
