/*
 * Reads a paragraph unit's "RWSQI" metadata value, returning an empty string rather than null when
 * the key is absent.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.Core.Bcm.BcmConverters.Extensions;

public static class ParagraphUnitExtensions
{
    public static string GetQuickInsertIndex(this ParagraphUnit paragraphUnit)
    {
        if (!paragraphUnit.Metadata.TryGetValue("RWSQI", out var index))
        {
            return string.Empty;
        }

        return index;
    }
}
