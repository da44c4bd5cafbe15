/*
 * Turns a non-image, non-shortcut link into a tag pair whose start tag rebuilds an a element from
 * the url and title, with blue underlined formatting. The tag pair becomes the current container
 * while the link is republished as a container, so its children land inside the pair. An inline
 * link's non-empty title is also split into a sub paragraph unit on the parser context, parented
 * to the tag pair's id.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class LinkInlineConsumer : Consumer<Message<LinkInline>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly ParserContext _parserContext;
        private readonly IMessageBus _messageBus;

        public LinkInlineConsumer(ParagraphUnitContext paragraphUnitContext, IGarletorFrameworkService garletorFrameworkService,
            ParserContext parserContext, IMessageBus messageBus)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _garletorFrameworkService = garletorFrameworkService;
            _parserContext = parserContext;
            _messageBus = messageBus;
        }

        protected override bool CanConsume(Message<LinkInline> message)
        {
            // Together with the image and shortcut consumers this forms a non-overlapping split of
            // link inlines.
            return !message.Element.IsShortcut && !message.Element.IsImage;
        }

        public override void Consume(Message<LinkInline> message)
        {
            var linkInline = message.Element;
            var tagPair = CreateTagPair(linkInline);

            // The enter, publish, exit order keeps the link's children inside the tag pair and
            // restores the outer container afterwards.
            _paragraphUnitContext.AddAndSetAsCurrentContainer(tagPair);
            _messageBus.Publish<ContainerInline>(linkInline);
            _paragraphUnitContext.ExitCurrentContainer();

            // Only inline links with a non-empty title get a title sub unit; a link with a
            // reference skips it even when Title is set.
            if (string.IsNullOrEmpty(linkInline.Title) || linkInline.Reference != null)
            {
                return;
            }

            var subParagraphUnit =
                CreateSubParagraphUnit(linkInline.Title, tagPair.TagProperties.TagId.ToString());
            _parserContext.SubParagraphUnits.Add(subParagraphUnit);
        }
        
        private ITagPair CreateTagPair(LinkInline linkInline)
        {
            var startTagProperties = CreateStartTagProperties(linkInline);
            var endTagProperties = CreateEndTagProperties();
            return _garletorFrameworkService.CreateTagPair(startTagProperties, endTagProperties);
        }

        private IStartTagProperties CreateStartTagProperties(LinkInline linkInline)
        {
            var referenced = linkInline.Reference != null;
            // A referenced link takes its title from the reference definition rather than from the
            // inline.
            var title = referenced ? linkInline.Reference.Title : linkInline.Title;
            var url = linkInline.Url;
            // Example: url "x.html" with title "Home" gives <a href="x.html" title="Home">, and
            // with no title gives <a href="x.html">.
            var content = string.IsNullOrEmpty(title)
                ? string.Format(CultureInfo.InvariantCulture, "<a href=\"{0}\">", url)
                : string.Format(CultureInfo.InvariantCulture, "<a href=\"{0}\" title=\"{1}\">", url, title);
            var startTagProperties = _garletorFrameworkService.CreateStartTagProperties(content);
            startTagProperties.DisplayText = "a";
            startTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
            startTagProperties.CanHide = true;
            // Marks the start tag as coming from this consumer, stored as "True".
            startTagProperties.SetMetaData("IsLinkInline", true.ToString());

            if (referenced)
            {
                // Stores the reference's line number with invariant formatting.
                startTagProperties.SetMetaData("ReferenceLinkLine",
                    linkInline.Reference.Line.ToString(CultureInfo.InvariantCulture));
            }

            startTagProperties.Formatting = CreateFormatting();
            return startTagProperties;
        }
        
        private IEndTagProperties CreateEndTagProperties()
        {
            var endTagProperties = _garletorFrameworkService.CreateEndTagProperties("</a>");
            endTagProperties.DisplayText = "a";
            endTagProperties.CanHide = true;
            return endTagProperties;
        }

        private IFormattingGroup CreateFormatting()
        {
            // Links are shown blue and underlined; the colour goes in through TextColor's string
            // form and the underline flag as "True".
            var textColor = new TextColor(System.Drawing.Color.Blue);
            var textColorItem = _garletorFrameworkService.CreateFormattingItem("TextColor", textColor.StringValue);
            var underlineItem = _garletorFrameworkService.CreateFormattingItem("Underline", true.ToString());
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();

            formattingGroup.Add(textColorItem);
            formattingGroup.Add(underlineItem);
            return formattingGroup;
        }

        private IParagraphUnit CreateSubParagraphUnit(string title, string parentId)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();
            var contextInfo = _garletorFrameworkService.CreateContextInfo("Attribute");
            contextInfo.Purpose = ContextPurpose.Information;
            contextInfo.DisplayCode = "ATT";
            contextInfo.DisplayName = "Attribute";
            contextInfo.Description = "title attribute";
            paragraphUnit.AddContextInfo(contextInfo);
            // The parent id is the tag pair's id, linking this title unit back to its link.
            paragraphUnit.SetDefaultContextMetadata("SubParagraphParentId", parentId);
            var text = _garletorFrameworkService.CreateText(title);
            paragraphUnit.Source.Add(text);
            return paragraphUnit;
        }
    }
}
