/*
 * Handles image inlines by appending an img placeholder to the current container. The
 * placeholder's tag content is rebuilt from the image's url, alt text and title. The alt text and
 * the title are then split out into separate sub paragraph units on the parser context, each
 * carrying the placeholder's tag id as its parent id. Alt text is gathered by making the sub
 * unit's source the current container and republishing the image as a container, so the order
 * enter, publish, exit matters. Shortcut images get no alt unit, and images with a reference get
 * no title unit.
 */
using System.Linq;
using System.Text;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Constants;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class ImageLinkInlineConsumer : Consumer<Message<LinkInline>>
    {
        private readonly ParserContext _parserContext;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IMessageBus _messageBus;

        public ImageLinkInlineConsumer(ParserContext parserContext, ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService garletorFrameworkService, IMessageBus messageBus)
        {
            _parserContext = parserContext;
            _paragraphUnitContext = paragraphUnitContext;
            _garletorFrameworkService = garletorFrameworkService;
            _messageBus = messageBus;
        }

        /// <summary>
        /// LinkInlineConsumer and LinkInlineWithReferenceConsumer both require !IsImage, so this
        /// check never overlaps with theirs.
        /// </summary>
        protected override bool CanConsume(Message<LinkInline> message)
        {
            return message.Element.IsImage;
        }

        public override void Consume(Message<LinkInline> message)
        {
            var imageInline = message.Element;
            var placeholder = CreatePlaceholder(imageInline);
            // CreatePlaceholder has already added the placeholder to the current container, so its
            // tag id exists before any sub unit refers to it.
            var placeholderTagId = placeholder.TagProperties.TagId.ToString();
            if (!imageInline.IsShortcut)
            {
                CreateAlternativeTextSubParagraphUnit(imageInline, placeholderTagId);
            }

            // A null Reference marks an inline image; when a reference is set, no title sub unit
            // is built here.
            if (imageInline.Reference == null)
            {
                CreateTitleSubParagraphUnit(imageInline.Title, placeholderTagId);
            }
        }

        /// <summary>
        /// Joins the ToString of every leaf inline below the image and drops container markup; alt
        /// written as "a *b* c" yields leaves "a ", "b", " c", giving "a b c".
        /// </summary>
        private string GetImageAltPlainText(LinkInline imageInline)
        {
            var literals = imageInline.Descendants()
                .OfType<LeafInline>()
                .Select(x => x.ToString());

            var stringBuilder = new StringBuilder();
            foreach (var literal in literals)
            {
                stringBuilder.Append(literal);
            }

            return stringBuilder.ToString();
        }

        private IPlaceholderTag CreatePlaceholder(LinkInline imageInline)
        {
            var tagContent = GetTagContent(imageInline);
            var placeholder = _garletorFrameworkService.CreatePlaceholder(tagContent);
            placeholder.Properties.DisplayText = "image";
            placeholder.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            SetMetadata(imageInline, placeholder);
            _paragraphUnitContext.AddToCurrentContainer(placeholder);

            return placeholder;
        }

        private static void SetMetadata(LinkInline imageInline, IPlaceholderTag placeholder)
        {
            if (imageInline.Reference != null)
            {
                placeholder.Properties.SetMetaData("ReferenceLinkLine",
                    imageInline.Reference.Line.ToString(CultureInfo.InvariantCulture));
            }

            // bool.ToString stores "True" or "False".
            placeholder.Properties.SetMetaData("IsShortcut", imageInline.IsShortcut.ToString());
        }

        private void CreateAlternativeTextSubParagraphUnit(LinkInline imageInline, string parentId)
        {
            var sourceSubParagraphUnit = CreateSubParagraphUnit("alt attribute",
                "SubParagraphTypeAlt", parentId);
            // The alt unit's source must be current before publishing, so content produced during
            // the publish lands in it rather than in the main paragraph.
            _paragraphUnitContext.SetAsCurrentContainer(sourceSubParagraphUnit.Source);
            _messageBus.Publish<ContainerInline>(imageInline);
            if (sourceSubParagraphUnit.Source.Count != 0)   // not allow empty "alt" attribut
                _parserContext.SubParagraphUnits.Add(sourceSubParagraphUnit);
            // Runs whether or not the unit was kept, restoring the container that held the
            // placeholder.
            _paragraphUnitContext.ExitCurrentContainer();
        }

        private void CreateTitleSubParagraphUnit(string imageTitle, string parentId)
        {
            // A null or empty title produces no sub unit at all.
            if (!string.IsNullOrEmpty(imageTitle))
            {
                var paragraphUnit = CreateSubParagraphUnit("title attribute", "SubParagraphTypeTitle",
                    parentId);
                var text = _garletorFrameworkService.CreateText(imageTitle);
                paragraphUnit.Source.Add(text);
                _parserContext.SubParagraphUnits.Add(paragraphUnit);
            }
        }

        private IParagraphUnit CreateSubParagraphUnit(string description, string type, string parentId)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();
            var contextInfo = _garletorFrameworkService.CreateContextInfo("Attribute");
            contextInfo.Purpose = ContextPurpose.Information;
            contextInfo.DisplayCode = "ATT";
            contextInfo.DisplayName = "Attribute";
            contextInfo.Description = description;
            contextInfo.SetMetaData("SubParagraphType", type);
            paragraphUnit.AddContextInfo(contextInfo);
            // The parent id is the placeholder's tag id, linking this unit back to its image.
            paragraphUnit.SetDefaultContextMetadata("SubParagraphParentId", parentId);
            return paragraphUnit;
        }

        private string GetTagContent(LinkInline imageInline)
        {
            // Shortcut images use the reference label instead of walking the child inlines.
            var imageAlt = imageInline.IsShortcut
                ? imageInline.Reference.Label
                : GetImageAltPlainText(imageInline);

            var tagContent = new StringBuilder();
            // Example: url "a.png", alt "Logo" and an empty title give <img src="a.png"
            // alt="Logo"/>; empty alt and title parts are left out.
            tagContent.Append(string.Format(CultureInfo.InvariantCulture, "<img src=\"{0}\"", imageInline.Url));
            if (!string.IsNullOrEmpty(imageAlt))
            {
                tagContent.Append(string.Format(CultureInfo.InvariantCulture, " alt=\"{0}\"", imageAlt));
            }

            if (!string.IsNullOrEmpty(imageInline.Title))
            {
                tagContent.Append(string.Format(CultureInfo.InvariantCulture, " title=\"{0}\"", imageInline.Title));
            }

            tagContent.Append("/>");

            return tagContent.ToString();
        }
    }
}
