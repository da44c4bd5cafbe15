/*
 * Writes translated ElementPrefix and ElementSuffix values. Either tag matches only inside the
 * current paragraph unit. Handle then publishes that unit, collects its text and placeholders,
 * escapes the result and writes it under the same tag name, so a prefix stays a prefix and a
 * suffix stays a suffix. The entity is marked handled, which keeps the copy route from writing the
 * source value, and the shared cursor advances. A prefix followed by a suffix therefore consumes
 * two consecutive paragraph units.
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
    internal class WriteElementAffixRoute : FilterRoute<MifEntity>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly EntityWriter _entityWriter;
        private readonly ParagraphTextAndPlaceholderVisitor _paragraphTextAndPlaceholderVisitor;
        private readonly INativeOutputFileProperties _outputFileProperties;

        public WriteElementAffixRoute(ParagraphUnitContext paragraphUnitContext, EntityWriter entityWriter,
           ParagraphTextAndPlaceholderVisitor paragraphTextAndPlaceholderVisitor, INativeOutputFileProperties outputFileProperties)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _entityWriter = entityWriter;
            _paragraphTextAndPlaceholderVisitor = paragraphTextAndPlaceholderVisitor;
            _outputFileProperties = outputFileProperties;
        }

        protected override bool CanHandle(MifEntity message)
        {
            var isEntityToProcess = message.Name == "ElementPrefix" || message.Name == "ElementSuffix";

            // An affix outside the current unit is not taken, so with IsHandled still false the
            // copy route writes it unchanged.
            return isEntityToProcess && _paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location);
        }

        protected override void Handle(MifEntity message)
        {
            var paragraph = _paragraphUnitContext.GetParagraphContentToPublish(_outputFileProperties);
            var paragraphContent = _paragraphTextAndPlaceholderVisitor.CollectParagraphText(paragraph).EscapeForMif(true);

            _entityWriter.WriteQuotedLeafTag(message.Name, paragraphContent);

            message.IsHandled = true;
            _paragraphUnitContext.GoToNextParagraph();
        }
    }
}
