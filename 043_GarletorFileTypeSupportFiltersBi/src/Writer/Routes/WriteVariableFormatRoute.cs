/*
 * Replaces a VariableDef leaf with translated text. The leaf must be inside the current paragraph
 * unit, and the unit's main context must be the variable context. The unit's content is flattened
 * to text by ParagraphTextAndPlaceholderVisitor, escaped for MIF and written as a quoted
 * VariableDef tag. The context then advances, so a single VariableDef entity consumes the whole
 * unit.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteVariableFormatRoute : FilterRoute<MifEntity>
    {
        private readonly EntityWriter _entityWriter;
        private readonly Lazy<INativeOutputFileProperties> _outputProperties;
        private readonly ParagraphTextAndPlaceholderVisitor _paragraphTextAndPlaceholderVisitor;
        private readonly ParagraphUnitContext _paragraphUnitContext;

        public WriteVariableFormatRoute(ParagraphUnitContext paragraphUnitContext,
            EntityWriter entityWriter,
            Lazy<INativeOutputFileProperties> outputProperties,
            ParagraphTextAndPlaceholderVisitor paragraphTextAndPlaceholderVisitor)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _entityWriter = entityWriter;
            _outputProperties = outputProperties;
            _paragraphTextAndPlaceholderVisitor = paragraphTextAndPlaceholderVisitor;
        }
        protected override bool CanHandle(MifEntity message)
        {
            // The name check comes first, before the paragraph unit context is consulted.
            if (message.Name != "VariableDef")
            {
                return false;
            }

            if (!_paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location))
            {
                return false;
            }

            return _paragraphUnitContext.CurrentParagraphHasMainContextName(CustomContextInformation
                .VariableName);
        }
        protected override void Handle(MifEntity message)
        {
            // The original entity is not written; the quoted tag written below takes its place.
            message.IsHandled = true;
            var paragraphContent = GetParagraphUnitContent();
            _entityWriter.WriteQuotedLeafTag("VariableDef", paragraphContent);
            // Advancing right after writing ends the unit with this one entity.
            _paragraphUnitContext.GoToNextParagraph();
        }
        private string GetParagraphUnitContent()
        {
            var paragraphUnit = _paragraphUnitContext.GetParagraphContentToPublish(_outputProperties.Value);
            // The visitor's text, placeholders included, is escaped for MIF before it is quoted.
            return _paragraphTextAndPlaceholderVisitor.CollectParagraphText(paragraphUnit).EscapeForMif(true);
        }
    }
}
