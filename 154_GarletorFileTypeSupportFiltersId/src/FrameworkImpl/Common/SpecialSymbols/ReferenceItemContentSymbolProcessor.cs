/*
 * Splits content on the "<?AID 0003?>" marker, matched case-insensitively, into plain text runs
 * and "End Nested Style" placeholder tags, using the inherited OutputText and
 * OutputPlaceholderTag. CreateAceString does the reverse: it gives back the marker for that
 * placeholder type.
 */
using System;

using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Framework.Core;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols
{
    public class ReferenceItemContentSymbolProcessor : SymbolProcessor
    {
        public override void OutputToTextProperties(string content)
        {
            // Scan inside the content for End Nested Style symbol
            int nestedStyleMarkIndex = content.IndexOf("<?AID 0003?>", StringComparison.OrdinalIgnoreCase);
            // Content with no marker is written out whole as a single text run.
            if (nestedStyleMarkIndex == -1)
            {
                this.OutputText(content);
                return;
            }

            while (nestedStyleMarkIndex != -1)
            {
                // A marker at the very start, or two markers back to back, yield no empty text run
                // before the placeholder.
                if (nestedStyleMarkIndex > 0)
                {
                    this.OutputText(content.Substring(0, nestedStyleMarkIndex));
                }

                string tagContent = FilterUtil.GetSymbolPlaceholderTagContent("End Nested Style");
                this.OutputPlaceholderTag(tagContent, "endnestedstyle");

                // Drops the written text and the marker so the next search starts after them;
                // "a<?AID 0003?>b" leaves "b".
                content = content.Substring(nestedStyleMarkIndex + "<?AID 0003?>".Length);

                nestedStyleMarkIndex = content.IndexOf("<?AID 0003?>", StringComparison.OrdinalIgnoreCase);
            }

            if (content.Length > 0)
            {
                OutputText(content);
            }
        }

        public override string CreateAceString(string aceTagType)
        {
            // Any other tag type gives an empty string.
            if (!aceTagType.Equals("End Nested Style", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            return "<?AID 0003?>";
        }
    }
}
