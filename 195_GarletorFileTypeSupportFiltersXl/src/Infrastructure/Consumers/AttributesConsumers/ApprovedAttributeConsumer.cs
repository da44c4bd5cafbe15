using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.AttributesConsumers
{
    /// <summary>
    /// Reads approved="yes" of a trans-unit; its target without a state is then signed off.
    /// </summary>
    internal class ApprovedAttributeConsumer : IConsume<XmlNodeAttributeParsed>
    {
        private readonly ParserProcessingContext _context;

        public ApprovedAttributeConsumer(ParserProcessingContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeAttributeParsed message)
        {
            if (message.Name.Equals("approved", StringComparison.Ordinal))
            {
                _context.TranslationUnitApproved = "yes".Equals(message.Value, StringComparison.Ordinal);
            }
        }
    }
}
