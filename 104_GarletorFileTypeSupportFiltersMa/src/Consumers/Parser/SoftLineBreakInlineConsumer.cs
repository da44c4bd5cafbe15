/*
 * Replaces each soft line break inside a paragraph with a single space text item, so the lines of
 * one Markdown paragraph join into one source text. For example, foo on one line and bar on the
 * next become the literal foo, a space and the literal bar.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    /// <summary>
    /// Consumes a SoftLineBreakInline
    /// </summary>
    internal class SoftLineBreakInlineConsumer : Consumer<Message<LineBreakInline>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _frameworkService;

        public SoftLineBreakInlineConsumer(
            ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService frameworkService)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _frameworkService = frameworkService;
        }

        protected override bool CanConsume(Message<LineBreakInline> message)
        {
            // Yes, LineBreakInline can present both soft line break and hard line break
            return !message.Element.IsHard;
        }

        public override void Consume(Message<LineBreakInline> message)
        {
            // The space goes into the current container of ParagraphUnitContext, the same way
            // literal text does.
            var delimiter = _frameworkService.CreateText(" ");
            _paragraphUnitContext.AddToCurrentContainer(delimiter);
        }
    }
}
