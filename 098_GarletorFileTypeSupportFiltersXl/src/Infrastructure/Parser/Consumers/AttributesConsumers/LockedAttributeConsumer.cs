/*
 * Sets the unit's locked flag from the m:locked attribute; all other attributes are ignored.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders.BuilderContext;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers.AttributesConsumers
{
    internal class LockedAttributeConsumer : IConsume<XmlNodeAttributeParsed>
    {
        private readonly TranslationUnitAttributesContext _context;

        public LockedAttributeConsumer(TranslationUnitAttributesContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeAttributeParsed message)
        {
            if (message.Name != "m:locked")
            {
                return;
            }
                
            // The value is compared with "True" ignoring case, so "true" and "TRUE" lock the unit,
            // while "1" and "false" unlock it. Each m:locked attribute overwrites the flag.
            _context.Locked = message.Value.Equals(Boolean.TrueString, StringComparison.OrdinalIgnoreCase);
        }

    }
}
