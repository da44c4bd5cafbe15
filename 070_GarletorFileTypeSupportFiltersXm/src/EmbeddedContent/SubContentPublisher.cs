/*
 * Publishes a string of embedded content to the framework for a given processor. The text is
 * encoded into an in-memory stream, which is passed inside event arguments to the publish call.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
    public class SubContentPublisher
    {
        private readonly IPublishSubcontent _subContentPublisher;
        private readonly XmlParserContext _xmlParserContext;

        public SubContentPublisher(IPublishSubcontent subContentPublisher, XmlParserContext xmlParserContext)
        {
            _subContentPublisher = subContentPublisher;
            _xmlParserContext = xmlParserContext;
        }

        public void PublishEmbeddedSubContent(string content, string processorId)
        {
            using (var subContentStream = new MemoryStream())
            {
                // The source file's encoding is used so the published bytes are in the same
                // encoding as the file the content came from.
                byte[] encodedText = _xmlParserContext.SourceFileEncoding.GetBytes(content);
                subContentStream.Write(encodedText, 0, encodedText.Length);
                subContentStream.Position = 0;

                // The stream is rewound to its start after writing and is disposed once publishing
                // returns, so the handler must read it before returning.
                PublishSubContent(subContentStream, processorId);
            }
        }

        private void PublishSubContent(Stream subContentStream, string embeddedContentTypeFromSettings)
        {
            // A null or empty processor id publishes nothing, and the stream is still disposed by
            // the caller's using block.
            if (string.IsNullOrEmpty(embeddedContentTypeFromSettings))
            {
                return;
            }

            ProcessSubContentEventArgs eventArgs = new ProcessSubContentEventArgs(embeddedContentTypeFromSettings, subContentStream);
            _subContentPublisher.PublishContent(eventArgs);
        }
    }
}
