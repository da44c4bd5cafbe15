/*
 * Turns a parsed HTML entity into segment content and appends it to the container that the shared
 * paragraph unit context currently points at. Entities in the non-breaking hyphen or soft hyphen
 * lists become placeholders that keep the entity as written. Any other entity is decoded into
 * plain text.
 */
using System;
using System.Linq;
using System.Net;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Constants;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class HtmlEntityConsumer : Consumer<Message<HtmlEntityInline>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public HtmlEntityConsumer(ParagraphUnitContext paragraphUnitContext, IGarletorFrameworkService garletorFrameworkService)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public override void Consume(Message<HtmlEntityInline> message)
        {
            // Original.ToString() gives the entity exactly as written in the Markdown source; that
            // spelling is what the constant lists are matched against and what a placeholder
            // stores.
            var content = CreateMarkupData(message.Element.Original.ToString());

            _paragraphUnitContext.AddToCurrentContainer(content);
        }

        private IAbstractMarkupData CreateMarkupData(string literal)
        {
            // The hyphen lists are checked before any decoding so these entities stay as
            // placeholders and are not turned into characters in the translatable text.
            if (MarkdownConstants.NonBreakHyphenEntities.Contains(literal))
            {
                return CreatePlaceholder("nonbreakhyphen", "‑",
                    literal);
            }

            if (MarkdownConstants.SoftHyphenEntities.Contains(literal))
            {
                return CreatePlaceholder("softbreakhyphen", "¬", literal);
            }

            // Fallback for every other entity: for example "&amp;" decodes to "&" and "&copy;" to
            // "©", which then becomes ordinary text.
            var decoded = WebUtility.HtmlDecode(literal);
            return _garletorFrameworkService.CreateText(decoded);
        }

        private IAbstractMarkupData CreatePlaceholder(string tagContent, string displayText, string entity)
        {
            var placeholder = _garletorFrameworkService.CreatePlaceholder(tagContent);
            placeholder.Properties.SegmentationHint = SegmentationHint.Include;
            placeholder.Properties.DisplayText = displayText;
            // The source spelling goes into the "HyphenEntity" metadata, since the display text
            // alone cannot tell which entity produced the placeholder.
            placeholder.Properties.SetMetaData("HyphenEntity", entity);
            return placeholder;
        }
    }
}
