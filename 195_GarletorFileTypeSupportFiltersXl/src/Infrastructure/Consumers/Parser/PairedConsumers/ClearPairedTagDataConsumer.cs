using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
    /// <summary>
    /// Each source, seg-source and target starts without paired tags: a start tag whose end never
    /// came in the content before is not closed by a tag of this one.
    /// </summary>
    internal class ClearPairedTagDataConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;

        public ClearPairedTagDataConsumer(ParserProcessingContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || (message.Name != "source" && message.Name != "seg-source" && message.Name != "target"))
            {
                return;
            }

            if (!_context.IsProcessingTransUnit || _context.IsProcessingAltTrans)
            {
                return;
            }

            _context.ContainerHistory.Clear();
            _context.PairedTagDataHistory.Clear();
            _context.PairedTagData = new PairedTagData();
        }
    }
}
