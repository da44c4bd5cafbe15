/*
 * Debounces spell-check requests. GetItemsToCheck reports an item only after a Tick has moved it
 * to the previous set and no Add has marked it again since then.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    internal class LagTSpellCheckTimedBuffer : ISpellCheckTimedBuffer
    {
        private Dictionary<SpellCheckerQueueItem, object> _dirtyPreviousTick;
        private Dictionary<SpellCheckerQueueItem, object> _dirtyCurrentTick;

        public LagTSpellCheckTimedBuffer()
        {
            _dirtyPreviousTick = new Dictionary<SpellCheckerQueueItem, object>();
            _dirtyCurrentTick = new Dictionary<SpellCheckerQueueItem, object>();
        }

        public void Add(SpellCheckerQueueItem queueItem)
        {
            // The dictionary serves as a set, so adding the same item twice has no extra effect.
            _dirtyCurrentTick[queueItem] = null;
        }

        public void Remove(SpellCheckerQueueItem queueItem)
        {
            _dirtyCurrentTick.Remove(queueItem);
            _dirtyPreviousTick.Remove(queueItem);
        }

        public void Clear()
        {
            _dirtyPreviousTick.Clear();
            _dirtyCurrentTick.Clear();
        }

        public void Tick()
        {
            // Any items still in the previous set are dropped here without being reported.
            _dirtyPreviousTick = _dirtyCurrentTick;
            _dirtyCurrentTick = new Dictionary<SpellCheckerQueueItem, object>();
        }

        public List<SpellCheckerQueueItem> GetItemsToCheck()
        {
            var itemsToCheck = new List<SpellCheckerQueueItem>();

            foreach (var dirtyItem in _dirtyPreviousTick.Keys)
            {
                // Items marked again since the last Tick are skipped. The previous set is not
                // cleared, so repeated calls before the next Tick return the same items.
                if (!_dirtyCurrentTick.ContainsKey(dirtyItem))
                {
                    itemsToCheck.Add(dirtyItem);
                }
            }

            return itemsToCheck;
        }
    }
}
