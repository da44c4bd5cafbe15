using System.Collections.Generic;
using System.Threading;
using Garletor.TranslationStudio.Editor.SpellChecker;

namespace Garletor.TranslationStudio.Editor.HelperClasses
{
    /// <summary>
    /// The spell checker thread's queue: segments in the order they were queued, each at most once. Dequeue waits
    /// for a segment; while the queue is paused it gives none, so the thread can leave its loop.
    /// </summary>
    internal class SpellCheckerQueueSet
    {
        private readonly LinkedList<SpellCheckerQueueItem> _items = new LinkedList<SpellCheckerQueueItem>();
        private readonly HashSet<SpellCheckerQueueItem> _queued = new HashSet<SpellCheckerQueueItem>();
        private readonly object _lock = new object();
        private bool _paused;

        /// <summary>
        /// Queues a segment at the end; a segment already waiting keeps its place.
        /// </summary>
        public void Enqueue(SpellCheckerQueueItem item)
        {
            Enqueue(item, false);
        }

        /// <summary>
        /// Queues a segment. A segment taken off to be checked and put back (<paramref name="requeued"/>: its check
        /// failed or was interrupted by a pause) goes to the front, to be checked first, unless it was queued again
        /// meanwhile.
        /// </summary>
        public void Enqueue(SpellCheckerQueueItem item, bool requeued)
        {
            lock (_lock)
            {
                if (_queued.Add(item))
                {
                    if (requeued)
                    {
                        _items.AddFirst(item);
                    }
                    else
                    {
                        _items.AddLast(item);
                    }
                    Monitor.PulseAll(_lock);
                }
            }
        }

        /// <summary>
        /// Takes the next segment, waiting until there is one; null once the queue is paused.
        /// </summary>
        public SpellCheckerQueueItem Dequeue()
        {
            lock (_lock)
            {
                while (!_paused && _items.Count == 0)
                {
                    Monitor.Wait(_lock);
                }
                if (_paused)
                {
                    return null;
                }
                var item = _items.First.Value;
                _items.RemoveFirst();
                _queued.Remove(item);
                return item;
            }
        }

        public bool Contains(SpellCheckerQueueItem item)
        {
            lock (_lock)
            {
                return _queued.Contains(item);
            }
        }

        /// <summary>
        /// The number of segments waiting.
        /// </summary>
        public int Count
        {
            get
            {
                lock (_lock)
                {
                    return _items.Count;
                }
            }
        }

        /// <summary>
        /// Stops giving out segments and wakes a waiting thread; the segments stay queued.
        /// </summary>
        public void Pause()
        {
            lock (_lock)
            {
                _paused = true;
                Monitor.PulseAll(_lock);
            }
        }

        public void Continue()
        {
            lock (_lock)
            {
                _paused = false;
                Monitor.PulseAll(_lock);
            }
        }
    }
}
