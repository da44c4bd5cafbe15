/*
 * Replaces a cross-reference format definition (XRefDef) with its translation. An XRefDef is taken
 * only when its location falls inside the current paragraph unit and that unit's main context is
 * the reference context, so other units at the same location stay with their own routes. Handle
 * marks the entity handled so the copy route skips the source tag. It then writes the translated
 * text, with placeholders, as a quoted XRefDef tag and advances the shared paragraph cursor, so
 * each definition consumes one unit.
 */
using System;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteCrossReferenceFormatRoute : FilterRoute<MifEntity>
    {
        private readonly EntityWriter _entityWriter;
        private readonly Lazy<INativeOutputFileProperties> _outputProperties;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly ParagraphTextAndPlaceholderVisitor _textExtractor;
        
        public WriteCrossReferenceFormatRoute(ParagraphUnitContext paragraphUnitContext,
            ParagraphTextAndPlaceholderVisitor textExtractor, EntityWriter entityWriter, 
            Lazy<INativeOutputFileProperties> outputProperties)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _textExtractor = textExtractor;
            _entityWriter = entityWriter;
            _outputProperties = outputProperties;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "XRefDef" 
                && _paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location)
                && _paragraphUnitContext.CurrentParagraphHasMainContextName(CustomContextInformation.ReferenceName);
        }

        protected override void Handle(MifEntity message)
        {
            message.IsHandled = true;

            // Text and placeholder content are collected into one string before escaping; the
            // output properties are read lazily on the first call.
            var paragraphContent = _textExtractor.CollectParagraphText(
                _paragraphUnitContext.GetParagraphContentToPublish(_outputProperties.Value));

            _entityWriter.WriteQuotedLeafTag(
                "XRefDef",
                paragraphContent.EscapeForMif(true));

            _paragraphUnitContext.GoToNextParagraph();
        }
    }
}
