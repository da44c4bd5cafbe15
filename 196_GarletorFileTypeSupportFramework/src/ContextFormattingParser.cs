/*
 * Extends the 'cf' formatting parser so it also accepts 'paragraph' and 'csf' elements, and drops
 * attributes the base does not recognise instead of keeping them as unknown formatting.
 */
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.Adapter.TagProcessing
{
    /// <summary>
    /// Supports parsing of ProtagContext tags
    /// </summary>
    public class ContextFormattingParser : Framework1FormattingProcessor
    {
        /// <see cref="Framework1FormattingProcessor.IsFormattingElement"/>
        public override bool IsFormattingElement(string elementName)
        {
            if (base.IsFormattingElement(elementName))
            {
                return true;
            }
            switch(elementName)
            {
                case "paragraph":
                case "csf":
                    return true;
            }
            return false;
        }

        /// <see cref="Framework1FormattingProcessor.ParseFormatAttribute"/>
        public override IFormattingItem ParseFormatAttribute(string name, string value)
        {
            IFormattingItem formattingItem = base.ParseFormatAttribute(name,
                value);
            // Returning null makes ParseFormattingTag skip the attribute and clear its well-known
            // flag, so unknown attributes never reach the formatting group.
            UnknownFormatting unknownFormatting = formattingItem as UnknownFormatting;
            if (unknownFormatting != null)
            {
                return null;
            }
            return formattingItem;
        }
    }
}
