/*
 * Handles hard line breaks only, since CanConsume rejects soft ones. For each hard break it
 * appends a newline text item to the current container. When the ProcessLineBreakAsInlineTag
 * setting is on, it first adds a placeholder that shows the two characters backslash and n.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class HardLineBreakInlineConsumer : Consumer<Message<LineBreakInline>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _frameworkService;
        private readonly ParserContext _parserContext;
    
        protected override bool CanConsume(Message<LineBreakInline> message)
        {
            return message.Element.IsHard;
        }

        public HardLineBreakInlineConsumer(ParagraphUnitContext paragraphUnitContext, IGarletorFrameworkService frameworkService, ParserContext parserContext)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _frameworkService = frameworkService;
            _parserContext = parserContext;
            
        }
        public override void Consume(Message<LineBreakInline> message)
        {
            // With the setting on, the output holds both the placeholder and the newline text, in
            // that order; with it off, it holds only the newline text.
            if (_parserContext.Settings.ProcessLineBreakAsInlineTag)
            {
                CreatePlaceholderInCurrentContainer(message.Element);
            }

            CreateTextInCurrentContainer();
        }

        private void CreatePlaceholderInCurrentContainer(LineBreakInline lineBreak)
        {
            var placeHolder = _frameworkService.CreatePlaceholder("\\n");

            placeHolder.Properties.DisplayText = "\\n";
            placeHolder.Properties.SegmentationHint = SegmentationHint.Include;
            // Keeps whether the break was written as a trailing backslash, stored through
            // bool.ToString() as "True" or "False".
            placeHolder.Properties.SetMetaData("LineBreakIsBackslash", lineBreak.IsBackslash.ToString());

            _paragraphUnitContext.AddToCurrentContainer(placeHolder);
        }

        private void CreateTextInCurrentContainer()
        {
            // This text is a real newline character, unlike the escaped backslash-n used for the
            // placeholder.
            var text = _frameworkService.CreateText("\n");
            _paragraphUnitContext.AddToCurrentContainer(text);
        }
    }
}
