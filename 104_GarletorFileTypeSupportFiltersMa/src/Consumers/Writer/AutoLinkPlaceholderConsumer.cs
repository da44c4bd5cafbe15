/*
 * Turns placeholder tags carrying autolink metadata back into Markdig AutolinkInline nodes while
 * writing. The URL is pulled from the tag content by the URL extractor, the email flag comes from
 * the tag's metadata, and the finished inline is appended to the shared writer context.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
	internal class AutoLinkPlaceholderConsumer : Consumer<Message<IPlaceholderTag>>
	{
		private readonly WriterContext _writerContext;
		private readonly IUrlExtractorService _urlExtractor;

		public AutoLinkPlaceholderConsumer(WriterContext writerContext,
			IUrlExtractorService urlExtractor)
		{
			_writerContext = writerContext;
			_urlExtractor = urlExtractor;
		}

		protected override bool CanConsume(Message<IPlaceholderTag> message)
		{
			return message.Element.Properties.MetaDataContainsKey("Is Autolink");
		}

		public override void Consume(Message<IPlaceholderTag> message)
		{
			var autolink = CreateAutoLink(message.Element);
			_writerContext.AddInline(autolink);
		}

		private AutolinkInline CreateAutoLink(IPlaceholderTag placeholder)
		{
			var url = _urlExtractor.ExtractUrlFromLinkTag(placeholder.TagProperties.TagContent);
			// The stored value must equal true.ToString(), which is "True", exactly; any other
			// stored value, such as lowercase "true", gives a non-email link.
			var isEmail = placeholder.Properties.GetMetaData("IsEmail").Equals(true.ToString());

			return new AutolinkInline(url)
			{
				IsEmail = isEmail
			};
		}
	}
}
