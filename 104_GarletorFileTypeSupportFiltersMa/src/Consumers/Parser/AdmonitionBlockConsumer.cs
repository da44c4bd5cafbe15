/*
 * Turns a parsed admonition block into paragraph units: an optional title unit followed by a body
 * unit, in that order. Each unit gets its own admonition context info in the admonition colour,
 * plus the context infos already collected in ContextInfoContext, and a structure info chained
 * under the last one on that context. The title text is added directly and output at once, and its
 * structure info is then removed again. The body's inlines are published on the message bus so
 * that inline consumers fill the unit set on ParagraphUnitContext before it is output.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Constants;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Parser.Admonitions;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    /// <summary>
    /// Consumer that walks an <see cref="AdmonitionBlock"/>.
    /// </summary>
    internal class AdmonitionBlockConsumer : Consumer<Message<AdmonitionBlock>>
    {
        private readonly IMessageBus _messageBus;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly ContextInfoContext _contextInfoContext;

        public AdmonitionBlockConsumer(
            IGarletorFrameworkService garletorFrameworkService,
            IParagraphUnitOutputService paragraphUnitOutputService,
            ParagraphUnitContext paragraphUnitContext,
            ContextInfoContext contextInfoContext,
            IMessageBus messageBus)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _paragraphUnitContext = paragraphUnitContext;
            _contextInfoContext = contextInfoContext;
            _messageBus = messageBus;
        }

        public override void Consume(Message<AdmonitionBlock> message)
        {
            var admonitionBlock = message.Element;

            AddTitle(admonitionBlock);

            AddText(admonitionBlock);
        }

        private void AddTitle(AdmonitionBlock admonitionBlock)
        {
            // Fenced admonitions and admonitions whose title equals the empty string produce no
            // title unit, so only the body unit is emitted for them.
            if (admonitionBlock.IsFenced ||
                admonitionBlock.Title == string.Empty)
            {
                return;
            }

            // Create Admonition title paragraph unit element
            var titleParagraphUnit = _garletorFrameworkService.CreateText(admonitionBlock.Title);
            var garletorParagraphUnit = _garletorFrameworkService.CreateParagraphUnit();

            AddContextInfos(garletorParagraphUnit, "Admonition Title", "ADT", "Admonition Title Element");

            // Title paragraph unit element
            _paragraphUnitContext.ParagraphUnit = garletorParagraphUnit;
            // The unit must be assigned to the shared context before this add, so that the title
            // text goes into the new unit rather than into whatever unit was current before.
            _paragraphUnitContext.AddToCurrentContainer(titleParagraphUnit);
            // The unit is not passed to Output here; the only place it is handed over is the
            // shared ParagraphUnitContext assigned above.
            _paragraphUnitOutputService.Output(null);
            // Removes the structure info that AddContextInfos pushed for the title, so that the
            // body unit created next takes the same parent as the title instead of nesting under
            // it.
            _contextInfoContext.RemoveStructureInfo();
        }

        private void AddText(AdmonitionBlock admonitionBlock)
        {
            var garletorParagraphUnit = _garletorFrameworkService.CreateParagraphUnit();

            // The description carries the admonition type; for example, a block of type note gives
            // "Admonition Element - note".
            AddContextInfos(garletorParagraphUnit, "Admonition", "AD", $"Admonition Element - {admonitionBlock.Type}");

            _paragraphUnitContext.ParagraphUnit = garletorParagraphUnit;

            // Publishing happens after the new unit is set on the context, so the inline consumers
            // add the body content to this unit.
            _messageBus.Publish<ContainerInline>(admonitionBlock.Inline);

            _paragraphUnitOutputService.Output(null);
        }

        private void AddContextInfos(IParagraphUnit paragraphUnit, string displayName, string displayCode, string description)
        {
            // The unit's own admonition context info is added before the inherited ones from
            // ContextInfoContext.
            var contextInfo = _garletorFrameworkService.CreateContextInfo(displayName);
            contextInfo.DisplayCode = displayCode;
            contextInfo.DisplayName = displayName;
            contextInfo.Description = description;
            contextInfo.DisplayColor = MarkdownConstants.AdmonitionInfoColor;
            paragraphUnit.AddContextInfo(contextInfo);

            paragraphUnit.AddContextInfos(_contextInfoContext.ContextInfos);

            AddStructureInfo(paragraphUnit, contextInfo);
        }

        private void AddStructureInfo(IParagraphUnit paragraphUnit, Framework.NativeApi.IContextInfo contextInfo)
        {
            // The parent is the structure info most recently pushed on the context, or null when
            // none has been pushed.
            var structureInfo = _garletorFrameworkService.CreateStructureInfo(contextInfo, _contextInfoContext.GetLastStructureInfo()?.StructureInfo, true);

            _contextInfoContext.AddStructureInfo(new StructureInfoExtended(structureInfo, 0));
            paragraphUnit.AddStructureInfo(structureInfo);
        }
    }
}
