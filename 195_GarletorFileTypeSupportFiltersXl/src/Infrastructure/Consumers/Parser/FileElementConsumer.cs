using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Keeps what a file element says for the content in it: whether it preserves whitespace, and
    /// at the end of its header the notes there, which become the comments of the file.
    /// </summary>
    internal class FileElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly SharedContext _sharedContext;

        public FileElementConsumer(ParserProcessingContext context, SharedContext sharedContext)
        {
            _context = context;
            _sharedContext = sharedContext;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.Name.Equals("file", StringComparison.OrdinalIgnoreCase))
            {
                _context.XmlSpacePreserveExistsInFileElement = message.NodeType == XmlNodeType.Element && new XmlSpacePreserveAttributeFinder().FindIn(message);
                return;
            }

            if (message.NodeType == XmlNodeType.EndElement && message.Name.Equals("header", StringComparison.OrdinalIgnoreCase) && _context.FileComments != null && _sharedContext.FileProperties != null)
            {
                _sharedContext.FileProperties.Comments = _context.FileComments;
                _context.FileComments = null;
            }
        }
    }
}
