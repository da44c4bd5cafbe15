using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Gives each node of the original to the first handler that takes it, in the order of the
    /// list, and to the fallback when none does.
    /// </summary>
    internal class RoutedXmlNodeConsumer : IConsume<XmlNodeParsed>
    {
        private readonly IConsume<XmlNodeParsed> _fallback;
        private readonly List<ICanConsume<XmlNodeParsed>> _handlers;

        public RoutedXmlNodeConsumer(IConsume<XmlNodeParsed> fallback, List<ICanConsume<XmlNodeParsed>> handlers)
        {
            _fallback = fallback;
            _handlers = handlers;
        }

        public virtual void Consume(XmlNodeParsed message)
        {
            var handler = _handlers.FirstOrDefault(candidate => candidate.CanConsume(message));
            if (handler != null)
            {
                handler.Consume(message);
            }
            else
            {
                _fallback.Consume(message);
            }
        }
    }
}
