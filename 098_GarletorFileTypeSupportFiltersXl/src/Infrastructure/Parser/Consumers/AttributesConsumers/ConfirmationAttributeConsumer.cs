/*
 * Sets the unit's confirmed flag from the m:confirmed attribute; all other attributes are ignored.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders.BuilderContext;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers.AttributesConsumers
{
    internal class ConfirmationAttributeConsumer : IConsume<XmlNodeAttributeParsed>
    {
        private readonly TranslationUnitAttributesContext _context;

        public ConfirmationAttributeConsumer(TranslationUnitAttributesContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeAttributeParsed message)
        {
            if (message.Name != "m:confirmed")
            {
                return;
            }

            // Only the exact value "1" means confirmed; "0", "true" or any other value clears the
            // flag. Each m:confirmed attribute overwrites the previous value.
            _context.Confirmed = message.Value == "1";
        }
    }
}
