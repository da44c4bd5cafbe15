/*
 * Lists four prefixed WordprocessingML attribute names, shared as one enumerable that callers can
 * iterate or search.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    public static class AttributesToEscapeConstants
    {
        public static readonly IEnumerable<string> AttributeNames = new List<string>
        {
            "w:initial",
            "w:ascii",
            "w:hAnsi",
            "w:eastAsia"
        };
    }
}
