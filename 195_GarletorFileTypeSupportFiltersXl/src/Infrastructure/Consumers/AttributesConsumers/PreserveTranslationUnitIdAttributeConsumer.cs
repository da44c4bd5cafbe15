/*
 * Stores the value of an id attribute in the shared parser context as the current trans-unit id,
 * overwriting any earlier value.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.AttributesConsumers
{
    /// <summary>
    /// Keeps the id of the trans-unit being read, which messages about it name.
    /// </summary>
    internal class PreserveTranslationUnitIdAttributeConsumer : IConsume<XmlNodeAttributeParsed>
    {
        private readonly ParserProcessingContext _context;

        public PreserveTranslationUnitIdAttributeConsumer(ParserProcessingContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeAttributeParsed message)
        {
            // The name must be exactly "id", compared case-sensitively; a later id attribute
            // replaces the stored value.
            if (message.Name.Equals("id", StringComparison.Ordinal))
            {
                _context.TranslationUnitId = message.Value;
            }
        }
    }
}
