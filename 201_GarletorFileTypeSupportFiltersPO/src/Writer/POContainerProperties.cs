using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.PO.Writer
{
    /// <summary>
    /// One PO entry as the writer rebuilds it: its raw lines, with the translation as written in
    /// them until the writer sets the new one.
    /// </summary>
    internal class POContainerProperties : WriterContainerPropertiesFieldMerger
    {
        public POContainerProperties(string rawContent, string lineBreak)
        {
            RawContent = rawContent;
            LineBreak = lineBreak;
            var lines = rawContent.Split(new[] { lineBreak }, StringSplitOptions.RemoveEmptyEntries);
            FieldTarget = POParser.GetFieldValue(lines, "msgstr ") ?? string.Empty;
            FieldTargetPlural = POParser.GetPluralValues(lines);
        }
    }
}
