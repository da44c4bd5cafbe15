/*
 * Holds spell-check queue items that can be added, removed or cleared. It also has a Tick call and
 * a method that returns the items to check.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	internal interface ISpellCheckTimedBuffer
	{
		void Add(SpellCheckerQueueItem queueItem);
		void Remove(SpellCheckerQueueItem queueItem);
		void Clear();
		void Tick();
		List<SpellCheckerQueueItem> GetItemsToCheck();
	}
}
