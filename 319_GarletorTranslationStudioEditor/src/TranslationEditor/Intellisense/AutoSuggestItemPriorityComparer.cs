/*
 * Orders auto-suggest items by ascending Priority and ranks a null item as int.MinValue, so nulls
 * sort first. For example, Priority 10 sorts before Priority 1010 because Compare returns a
 * negative value.
 */
using System.Collections.Generic;

using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    public class AutoSuggestItemPriorityComparer : IComparer<IAutoSuggestItem>
    {
        public int Compare(IAutoSuggestItem x, IAutoSuggestItem y)
        {
            int xPriority = int.MinValue;
            int yPriority = int.MinValue;

            if (x != null)
            {
                xPriority = x.Priority;
            }

            if (y != null)
            {
                yPriority = y.Priority;
            }

            return xPriority.CompareTo(yPriority);
        }
    }
}
