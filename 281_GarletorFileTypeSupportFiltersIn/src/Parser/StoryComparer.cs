/*
 * Orders stories by page number, then vertical position, then horizontal position.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
    internal class StoryComparer : IComparer<StoryContainer>
    {
        public int Compare(StoryContainer obj1, StoryContainer obj2)
        {
            // Ordinal string comparison, so page "10" sorts before "9".
            int value = string.CompareOrdinal(obj1.PageNumber, obj2.PageNumber);

            if (value == 0)
            {
                value = obj1.YCoordinate.CompareTo(obj2.YCoordinate);
            }

            if (value == 0)
            {
                value = obj1.XCoordinate.CompareTo(obj2.XCoordinate);
            }

            return value;
        }
    }
}
