/*
 * Handles significant whitespace nodes by passing their id and text to the shared
 * BasicWhitespaceConsumer, which does all the processing.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
    public class SignificantWhitespaceConsumer : Consumer<XmlNodeMessage<SignificantWhitespaceNode>>
    {
        private readonly BasicWhitespaceConsumer _basicWhitespaceConsumer;
        
        public SignificantWhitespaceConsumer(BasicWhitespaceConsumer basicWhitespaceConsumer)
        {
            _basicWhitespaceConsumer = basicWhitespaceConsumer;
        }

        /// <summary>
        /// Uses the same call as WhitespaceConsumer, so significant and ordinary whitespace are
        /// treated alike from here on.
        /// </summary>
        protected override void Consume(XmlNodeMessage<SignificantWhitespaceNode> message)
        {
            _basicWhitespaceConsumer.ConsumeWhitespace(message.XmlNode.Id, message.XmlNode.Value);
        }
    }
}
