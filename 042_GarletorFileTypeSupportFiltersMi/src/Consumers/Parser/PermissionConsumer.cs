/*
 * Turns each permission element it receives into a placeholder tag and appends it to the current
 * container of the shared DocxParserContext. The tag type of the entity is not checked, so start,
 * end and empty entities are each turned into a placeholder of their own. The placeholder's
 * content is rebuilt from the element's qualified name and its w:id value, and its display and
 * text-equivalent properties come from the entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class PermissionConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public PermissionConsumer(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public void Consume(Entity entity)
        {
            // The placeholder goes into whatever container the parser context currently treats as
            // current, so it lands at the element's position in document order.
            IAbstractMarkupData placeholder = CreatePlaceholder(entity);

            _docxParserContext.AddElementInCurrentContainer(placeholder);
        }

        private IAbstractMarkupData CreatePlaceholder(Entity entity)
        {
            Attribute attribute = entity.GetAttributeByName("w:id");
            string name = entity.Name;
            // The markup is rebuilt rather than copied: an element named "w:permStart" with w:id
            // "3" becomes <w:permStart id="3"/>. Only the id attribute survives, and it loses its
            // prefix.
            IPlaceholderTag placeholderTag = _garletorFrameworkService.CreatePlaceholder($"<{name} id=\"{attribute.Value}\"/>");
            // LocalName omits the prefix, so the tag shows "permStart" rather than "w:permStart".
            placeholderTag.Properties.DisplayText = entity.LocalName;
            placeholderTag.Properties.SegmentationHint = SegmentationHint.Include;
            // The text equivalent is the entity's full string form, kept separate from the short
            // display text.
            placeholderTag.Properties.TextEquivalent = entity.ToString();

            return placeholderTag;
        }
    }
}
