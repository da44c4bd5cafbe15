/*
 * Turns a shortcut link that is not an image into a single placeholder in the current container
 * instead of a tag pair, so its children are not processed. The placeholder's tag content is the
 * link label, and its metadata records the url, the line of the reference definition and a flag
 * marking it as a link reference placeholder.
 */
using System.Globalization;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Constants;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class LinkInlineWithReferenceConsumer : Consumer<Message<LinkInline>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public LinkInlineWithReferenceConsumer(ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitContext = paragraphUnitContext;
        }

        protected override bool CanConsume(Message<LinkInline> message)
        {
            // The opposite IsShortcut test from LinkInlineConsumer, so a non-image link is taken
            // by exactly one of the two.
            return message.Element.IsShortcut && !message.Element.IsImage;
        }

        public override void Consume(Message<LinkInline> message)
        {
            var link = message.Element;
            CreatePlaceholderInCurrentContainer(link);
        }

        private void CreatePlaceholderInCurrentContainer(LinkInline link)
        {
            // The label becomes the tag content, so the link text itself is not offered as
            // translatable text.
            var placeholder = _garletorFrameworkService.CreatePlaceholder(link.Label);
            placeholder.Properties.SegmentationHint = SegmentationHint.Include;
            placeholder.Properties.DisplayText = "a";
            placeholder.Properties.SetMetaData("Is link reference placeholder", true.ToString());
            placeholder.Properties.SetMetaData("url", link.Url);
            // The reference's line number is stored with invariant formatting under the same key
            // that the other link consumers use.
            placeholder.Properties.SetMetaData("ReferenceLinkLine", link.Reference.Line.ToString(CultureInfo.InvariantCulture));

            _paragraphUnitContext.AddToCurrentContainer(placeholder);
        }
    }
}
