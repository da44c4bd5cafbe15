/*
 * Specialises the emphasis base for '*' and '_' spans and chooses bold or italic from the
 * delimiter count. CreateTagPair stores the count in a field and sets the tag names before calling
 * the base. This order matters because the base's CreateStartTagProperties later calls the
 * parameterless CreateFormatting, which reads that field.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class EmphasisInlineConsumer : EmphasisBaseConsumer
    {
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        /// <summary>
        /// Holds the count of the span currently being built. It is set for each tag pair and only
        /// meaningful between CreateTagPair and the base's formatting call.
        /// </summary>
        private int _delimiterCount;
        
        public EmphasisInlineConsumer(IMessageBus messageBus, ParagraphUnitContext paragraphUnitContext, IGarletorFrameworkService garletorFrameworkService) : base(messageBus, paragraphUnitContext, garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            AcceptedDelimiters = new[] { '*', '_' };
        }
        
        protected override ITagPair CreateTagPair(int delimiterCount, char delimiter)
        {
            _delimiterCount = delimiterCount;
            EndTag = TagName = StartTag = IsBold(delimiterCount) ? "b" : "i";
            return base.CreateTagPair(delimiterCount, delimiter);
        }

        protected override IFormattingGroup CreateFormatting()
        {
            return CreateFormatting(_delimiterCount);
        }

        private IFormattingGroup CreateFormatting(int delimiterCount)
        {
            var formattingName = IsBold(delimiterCount) ? Bold.Name : Italic.Name;
            var formattingItem = _garletorFrameworkService.CreateFormattingItem(formattingName, bool.TrueString);
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();
            formattingGroup.Add(formattingItem);
            return formattingGroup;
        }
        
        private bool IsBold(int delimiterCount)
        {
            // Only a count of exactly two is bold: "**x**" gives tag "b" with Bold formatting,
            // while one ("*x*") or three ("***x***") gives "i" with Italic.
            return delimiterCount == 2;
        }
    }
}
