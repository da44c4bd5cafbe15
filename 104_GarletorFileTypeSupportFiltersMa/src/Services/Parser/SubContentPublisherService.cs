/*
 * Publishes embedded content found during parsing, so that the processor with the given id can
 * handle it. The content is encoded with the parser context's original encoding into a memory
 * stream, which is handed to the subcontent publisher.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Parser
{
	internal class SubContentPublisherService : ISubContentPublisherService
	{
		private readonly IPublishSubcontent _subContentPublisher;
		private readonly ParserContext _parserContext;

		public SubContentPublisherService(IPublishSubcontent subContentPublisher, ParserContext parserContext)
		{
			_subContentPublisher = subContentPublisher;
			_parserContext = parserContext;
		}

		public void PublishEmbeddedSubContent(string content, string processorId)
		{
			using (var ms = new MemoryStream())
			{
				// The content string is turned into bytes with the file's original encoding.
				var encoding = _parserContext.OriginalEncoding;
				byte[] bytes = encoding.GetBytes(content);
				ms.Write(bytes, 0, bytes.Length);
				// The position is reset to 0 so the consumer reads the bytes from the start.
				ms.Position = 0;

				// The stream is disposed when the using block ends, so it can be read only while
				// PublishContent is running.
				PublishSubContent(ms, processorId);
			}
		}

		private void PublishSubContent(Stream subContentStream, string embeddedContentTypeFromSettings)
		{
			// An empty or null processor id means nothing is published.
			if (string.IsNullOrEmpty(embeddedContentTypeFromSettings)) return;

			var processSubContentEventArgs = new ProcessSubContentEventArgs(embeddedContentTypeFromSettings, subContentStream);
			_subContentPublisher.PublishContent(processSubContentEventArgs);
		}
	}
}
