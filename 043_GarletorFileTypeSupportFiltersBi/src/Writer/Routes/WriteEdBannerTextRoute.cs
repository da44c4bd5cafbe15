/*
 * Writes the translated text of an EDBannerText entity in place of the source one. When the entity
 * lies inside the current paragraph unit, Handle publishes that unit's content, collects its text,
 * escapes it and writes it under the entity's own name. It then marks the entity handled and
 * advances the shared paragraph cursor, so the next banner takes the next unit.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteEdBannerTextRoute : FilterRoute<MifEntity>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly EntityWriter _entityWriter;
        private readonly ParagraphTextVisitor _paragraphTextVisitor;
        /// <summary>
        /// Held directly rather than through Lazy as in some other routes, so it must be available
        /// when this route is built.
        /// </summary>
        private readonly INativeOutputFileProperties _outputFileProperties;

        public WriteEdBannerTextRoute(ParagraphUnitContext paragraphUnitContext, EntityWriter entityWriter, 
            ParagraphTextVisitor paragraphTextVisitor, INativeOutputFileProperties outputFileProperties)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _entityWriter = entityWriter;
            _paragraphTextVisitor = paragraphTextVisitor;
            _outputFileProperties = outputFileProperties;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "EDBannerText"
                && _paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location);
        }

        protected override void Handle(MifEntity message)
        {
            var paragraph = _paragraphUnitContext.GetParagraphContentToPublish(_outputFileProperties);
            // Collects with ParagraphTextVisitor, unlike the sibling routes that use
            // ParagraphTextAndPlaceholderVisitor.
            var paragraphContent = _paragraphTextVisitor.CollectParagraphText(paragraph).EscapeForMif(true);
            
            _entityWriter.WriteQuotedLeafTag(message.Name, paragraphContent);

            message.IsHandled = true;
            _paragraphUnitContext.GoToNextParagraph();
        }
    }
}
