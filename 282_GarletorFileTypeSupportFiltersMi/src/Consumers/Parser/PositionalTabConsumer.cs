/*
 * Replaces each positional tab element with a locked placeholder tag shown as "pos tab". The
 * element's own markup is kept as tag metadata, so the original tab settings travel with the
 * placeholder.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class PositionalTabConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public PositionalTabConsumer(DocxParserContext docxParserContext,
            GarletorFrameworkService garletorFrameworkService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// Every entity is turned into a placeholder whatever its type, so a start and end tag pair
        /// passed here would give two placeholders.
        /// </summary>
        public virtual void Consume(Entity entity)
        {
            var placeholder = BuildPlaceholderTag(entity);
            _docxParserContext.AddElementInCurrentContainer(placeholder);
        }

        /// <summary>
        /// The metadata key is the same "&lt;positionaltab/&gt;" string used as the tag content.
        /// Its value is the entity rendered back to markup by ToTagContent, so attributes such as
        /// alignment are kept in that metadata.
        /// </summary>
        private Framework.BilingualApi.IPlaceholderTag BuildPlaceholderTag(Entity entity)
        {
            var placeholder = _garletorFrameworkService.CreatePlaceholder("<positionaltab/>");
            placeholder.TagProperties.DisplayText = "pos tab";
            placeholder.TagProperties.SetMetaData("<positionaltab/>", entity.ToTagContent());
            return placeholder;
        }
    }
}
