/*
 * Orders page items top to bottom, treating items whose vertical positions differ by at most 5 as
 * one row and ordering that row left to right.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Compare objects based on co-ordinates (location) on the page
    /// </summary>
    internal class APageItemYAxisComparer : IComparer<APageItemContainer>
    {
        public int Compare(APageItemContainer first, APageItemContainer second)
        {
            // Example: Y values 100 and 104 count as level and give 0, while 100 and 110 give -10.
            int difference = (int)(Math.Abs(first.YCordinate - second.YCordinate) > 5
                ? first.YCordinate - second.YCordinate : 0);
            // The X difference is truncated to an int, so items less than 1 apart horizontally
            // compare equal.
            return difference == 0 ? (int)(first.XCordinate - second.XCordinate) : difference;
        }
    }
}
