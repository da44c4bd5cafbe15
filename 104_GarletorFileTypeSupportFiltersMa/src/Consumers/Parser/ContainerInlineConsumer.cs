using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Markdig.Extensions.Tables;
using Markdig.Extensions.TaskLists;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    /// <summary>
    /// Publishes the inlines of a container, each as its own inline type, so that its consumer gets it. An HTML tag
    /// whose closing tag follows in the same container becomes a tag pair around what lies between; any other inline
    /// without a consumer (code spans, lone HTML tags, mentions) is kept as it is, as a placeholder. Kept inlines and
    /// HTML tag pairs name the source inlines by their index in the block (see
    /// <see cref="ContainerInlineExtensions.FlattenInlines"/>), which <see cref="ParserContext.InlineIndex"/> holds
    /// for the inline being published.
    /// </summary>
    internal class ContainerInlineConsumer : Consumer<Message<ContainerInline>>
    {
        private static readonly Regex HtmlTagName = new Regex(@"^<\s*(/?)\s*([A-Za-z][A-Za-z0-9:-]*)[^>]*?(/?)\s*>$", RegexOptions.Singleline);

        private readonly IMessageBus _messageBus;
        private readonly ParserContext _parserContext;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private Dictionary<Inline, int> _inlineIndexes = new Dictionary<Inline, int>();

        public ContainerInlineConsumer(IMessageBus messageBus, ParserContext parserContext,
            ParagraphUnitContext paragraphUnitContext, IGarletorFrameworkService garletorFrameworkService)
        {
            _messageBus = messageBus;
            _parserContext = parserContext;
            _paragraphUnitContext = paragraphUnitContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public override void Consume(Message<ContainerInline> message)
        {
            var container = message.Element;
            if (container == null)
            {
                return;
            }

            // The root inline of a block starts its numbering.
            if (container.Parent == null)
            {
                var inlines = container.FlattenInlines();
                _inlineIndexes = Enumerable.Range(0, inlines.Count).ToDictionary(index => inlines[index], index => index);
                _parserContext.MatchingEndHtmlInlines.Clear();
            }

            foreach (var inline in container.ToList())
            {
                _parserContext.InlineIndex = _inlineIndexes.TryGetValue(inline, out var index) ? index : -1;
                Publish(inline);
            }
        }

        private void Publish(Inline inline)
        {
            switch (inline)
            {
                case LiteralInline literal:
                    _messageBus.Publish(literal);
                    break;
                case HtmlEntityInline htmlEntity:
                    _messageBus.Publish(htmlEntity);
                    break;
                case LineBreakInline lineBreak:
                    _messageBus.Publish(lineBreak);
                    break;
                case AutolinkInline autolink:
                    _messageBus.Publish(autolink);
                    break;
                case TaskList taskList:
                    _messageBus.Publish(taskList);
                    break;
                case HtmlInline html:
                    PublishHtml(html);
                    break;
                case EmphasisInline emphasis:
                    _messageBus.Publish(emphasis);
                    break;
                case LinkInline link:
                    _messageBus.Publish(link);
                    break;
                case PipeTableDelimiterInline pipeTableDelimiter:
                    _messageBus.Publish(pipeTableDelimiter);
                    break;
                case LinkDelimiterInline linkDelimiter:
                    _messageBus.Publish(linkDelimiter);
                    break;
                default:
                    PublishPreserved(inline);
                    break;
            }
        }

        private void PublishHtml(HtmlInline html)
        {
            var openHtmlInlines = _parserContext.MatchingEndHtmlInlines;
            if (openHtmlInlines.Count > 0 && ReferenceEquals(openHtmlInlines.Peek(), html))
            {
                openHtmlInlines.Pop();
                _paragraphUnitContext.ExitCurrentContainer();
                return;
            }

            var closing = FindClosingTag(html);
            if (closing == null || !_inlineIndexes.TryGetValue(closing, out var endIndex))
            {
                PublishPreserved(html);
                return;
            }

            var name = HtmlTagName.Match(html.Tag).Groups[2].Value;
            var startTagProperties = _garletorFrameworkService.CreateStartTagProperties(html.Tag);
            startTagProperties.DisplayText = name;
            startTagProperties.CanHide = true;
            startTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
            startTagProperties.SetMetaData("IndexInParent", _parserContext.InlineIndex.ToString(CultureInfo.InvariantCulture));
            startTagProperties.SetMetaData("EndTagIndex", endIndex.ToString(CultureInfo.InvariantCulture));
            var endTagProperties = _garletorFrameworkService.CreateEndTagProperties(closing.Tag);
            endTagProperties.DisplayText = name;
            endTagProperties.CanHide = true;

            // What lies between the two tags is published next, into the tag pair, until the closing tag is met.
            _paragraphUnitContext.AddAndSetAsCurrentContainer(_garletorFrameworkService.CreateTagPair(startTagProperties, endTagProperties));
            openHtmlInlines.Push(closing);
        }

        /// <summary>
        /// The closing tag of an opening HTML tag among the inlines after it in the same container, nested tags of the
        /// same name skipped; null for closing, self-closing and unclosed tags.
        /// </summary>
        private static HtmlInline FindClosingTag(HtmlInline opening)
        {
            var match = HtmlTagName.Match(opening.Tag);
            if (!match.Success || match.Groups[1].Value == "/" || match.Groups[3].Value == "/")
            {
                return null;
            }

            var name = match.Groups[2].Value;
            var depth = 0;
            for (var next = opening.NextSibling; next != null; next = next.NextSibling)
            {
                if (!(next is HtmlInline html))
                {
                    continue;
                }

                var nextMatch = HtmlTagName.Match(html.Tag);
                if (!nextMatch.Success || !string.Equals(nextMatch.Groups[2].Value, name, StringComparison.OrdinalIgnoreCase) || nextMatch.Groups[3].Value == "/")
                {
                    continue;
                }

                if (nextMatch.Groups[1].Value != "/")
                {
                    depth++;
                }
                else if (depth-- == 0)
                {
                    return html;
                }
            }

            return null;
        }

        private void PublishPreserved(Inline inline)
        {
            var content = GetMarkdown(inline);
            _messageBus.Publish(new PlaceholderContent(content, content, _parserContext.InlineIndex));
        }

        /// <summary>
        /// The Markdown the inline stands for, as the translator sees it.
        /// </summary>
        private static string GetMarkdown(Inline inline)
        {
            switch (inline)
            {
                case CodeInline code:
                    var fence = new string(code.Delimiter, Math.Max(1, code.DelimiterCount));
                    return fence + code.Content + fence;
                case HtmlInline html:
                    return html.Tag;
                case UserMentionInline mention:
                    return mention.UserMentioned;
                default:
                    return inline.ToString();
            }
        }
    }
}
