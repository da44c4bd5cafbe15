/*
 * Handles ordinary whitespace nodes by forwarding each node's id and value to the shared
 * BasicWhitespaceConsumer, which does the actual processing.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
    public class WhitespaceConsumer : Consumer<XmlNodeMessage<WhitespaceNode>>
    {
        private readonly BasicWhitespaceConsumer _basicWhitespaceConsumer;
        
        public WhitespaceConsumer(BasicWhitespaceConsumer basicWhitespaceConsumer)
        {
            _basicWhitespaceConsumer = basicWhitespaceConsumer;
        }

        /// <summary>
        /// Only the node id and raw whitespace value are passed on; nothing else in the message is
        /// used here.
        /// </summary>
        protected override void Consume(XmlNodeMessage<WhitespaceNode> message)
        {
            _basicWhitespaceConsumer.ConsumeWhitespace(message.XmlNode.Id, message.XmlNode.Value);
        }
    }
}
