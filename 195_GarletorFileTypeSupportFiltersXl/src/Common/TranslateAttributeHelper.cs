/*
 * Resolves an element's translate attribute to Yes or No. It falls back to the given default when
 * the element has no attributes, no attribute named exactly "translate", or only values other than
 * the exact lowercase "yes" or "no".
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    internal class TranslateAttributeHelper
    {
        public TranslateValuesAttribute FindIn(XmlNodeParsed message, TranslateValuesAttribute defaultValue)
        {
            if (message.AttributeCount == 0)
            {
                return defaultValue;
            }

            foreach (var attribute in message.Attributes)
            {
                // Compares the full Name ordinally, so "Translate" or a prefixed name is skipped.
                if (attribute.Name.Equals("translate", System.StringComparison.Ordinal))
                {
                    if (attribute.Value.Equals("no", System.StringComparison.Ordinal))
                    {
                        return TranslateValuesAttribute.No;
                    }

                    if (attribute.Value.Equals("yes", System.StringComparison.Ordinal))
                    {
                        return TranslateValuesAttribute.Yes;
                    }
                }
            }

            return defaultValue;
        }
    }
}
