/*
 * Treats two pivot caches as the same when their PivotCacheDefinitionFileRelativePath values are
 * equal and ignores every other property, so caches sharing one definition file collapse to one in
 * a set or a Distinct call. Two null caches are equal, and a null path hashes to 0.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class DistinctPivotCacheComparer : IEqualityComparer<PivotCache>
    {
        public bool Equals(PivotCache x, PivotCache y)
        {
            if (x == null)
            {
                return y == null;
            }

            if (y == null)
            {
                return false;
            }

            // String == compares ordinally and case-sensitively, so paths that differ only in
            // letter case count as different caches.
            return x.PivotCacheDefinitionFileRelativePath == y.PivotCacheDefinitionFileRelativePath;
        }

        public int GetHashCode(PivotCache obj)
        {
            if (obj.PivotCacheDefinitionFileRelativePath == null)
            {
                return 0;
            }

            return obj.PivotCacheDefinitionFileRelativePath.GetHashCode();
        }
    }
}
