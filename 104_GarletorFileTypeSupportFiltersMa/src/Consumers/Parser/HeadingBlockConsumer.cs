/*
 * Turns each Markdown heading into its own paragraph unit. It pushes a font-size formatting for
 * the heading level and tags the unit with a heading context plus the context infos currently held
 * by the context-info context. It links a new structure info under the parent found for that
 * level, makes the unit current, publishes the heading's inline content into it, outputs it and
 * pops the formatting. The push and pop bracket both publishing and output, so the size applies
 * only to this heading's content.
 */
using System.Globalization;
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class HeadingBlockConsumer : Consumer<Message<HeadingBlock>>
    {
        private readonly IMessageBus _messageBus;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly ParserContext _parserContext;

        public HeadingBlockConsumer(IGarletorFrameworkService garletorFrameworkService, 
            IParagraphUnitOutputService paragraphUnitOutputService, 
            ParagraphUnitContext paragraphUnitContext, 
            IMessageBus messageBus, 
            ContextInfoContext contextInfoContext, ParserContext parserContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _paragraphUnitContext = paragraphUnitContext;
            _messageBus = messageBus;
            _contextInfoContext = contextInfoContext;
            _parserContext = parserContext;
        }

        public override void Consume(Message<HeadingBlock> message)
        {
            var heading = message.Element;

            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();

            _parserContext.PushParagraphUnitFormatting(CreateFormatting(heading.Level));
            
            AddContextInfo(paragraphUnit);

            // A null parent is allowed; the structure info is then created with a null parent.
            var parentStructureInfo = _contextInfoContext.GetParentStructureInfo(heading.Level);

            var structureInfo = _garletorFrameworkService.CreateStructureInfo(paragraphUnit.DefaultContext(),
                parentStructureInfo?.StructureInfo, false);
            paragraphUnit.AddStructureInfo(structureInfo);

            _paragraphUnitContext.ParagraphUnit = paragraphUnit;

            // The heading is registered as a parent for later levels unless its parent is a list
            // item. With no parent the comparison is against null, so the heading is registered.
            if (parentStructureInfo?.StructureInfo.ContextInfo.ContextType != "x-tm-listitem")
            {
                _contextInfoContext.AddStructureInfo(new StructureInfoExtended(structureInfo, heading.Level));
            }

            _messageBus.Publish(message.Element.Inline);

            _paragraphUnitOutputService.Output(null);

            _parserContext.PopParagraphUnitFormatting();
        }

        private void AddContextInfo(IParagraphUnit paragraphUnit)
        {
            var contextInfo = _garletorFrameworkService.CreateContextInfo("x-tm-heading");
            paragraphUnit.AddContextInfo(contextInfo);
            // The heading context is added before the inherited context infos.
            paragraphUnit.AddContextInfos(_contextInfoContext.ContextInfos);
        }
        
        private IFormattingGroup CreateFormatting(int level)
        {
            // Indexing with level - 1 maps level 1 to 24 and level 6 to 14; a level outside 1 to 6
            // throws IndexOutOfRangeException.
            var fontSizes = new[] { 24, 22, 20, 18, 16, 14 };

            var formattingItem =
                _garletorFrameworkService.CreateFormattingItem("FontSize",
                    fontSizes[level - 1].ToString(CultureInfo.InvariantCulture));
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();
            formattingGroup.Add(formattingItem);
            
            return formattingGroup;
        }
    }
}
