/*
 * Replaces a PgfNumFormat value with the translated autonumber text, using two cursors. The
 * autonumber-definition context supplies the translated paragraph and is advanced past it. The
 * general paragraph-unit context is only checked, so the entity is left to other routes when that
 * context also claims the location. Handle marks the entity handled so its source form is not
 * copied, writes the new tag and then moves the autonumber cursor forward. Each PgfNumFormat
 * therefore consumes one translated paragraph, in order.
 */
using System;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteAutoNumberDefinitionRoute : FilterRoute<MifEntity>
    {
        private readonly AutoNumberDefinitionContext _autoNumberDefinitionContext;
        private readonly EntityWriter _entityWriter;
        /// <summary>
        /// Lazy, so the output file properties are resolved only when the first matching entity is
        /// written.
        /// </summary>
        private readonly Lazy<INativeOutputFileProperties> _outputProperties;
        private readonly ParagraphTextAndPlaceholderVisitor _paragraphTextAndPlaceholderVisitor;
        private readonly ParagraphUnitContext _paragraphUnitContext;

        public WriteAutoNumberDefinitionRoute(AutoNumberDefinitionContext autoNumberDefinitionContext,
            EntityWriter entityWriter, Lazy<INativeOutputFileProperties> outputProperties,
            ParagraphTextAndPlaceholderVisitor paragraphTextAndPlaceholderVisitor, ParagraphUnitContext paragraphUnitContext)
        {
            _autoNumberDefinitionContext = autoNumberDefinitionContext;
            _entityWriter = entityWriter;
            _outputProperties = outputProperties;
            _paragraphTextAndPlaceholderVisitor = paragraphTextAndPlaceholderVisitor;
            _paragraphUnitContext = paragraphUnitContext;
        }
        protected override bool CanHandle(MifEntity message)
        {
            // The third condition gives the general paragraph-unit context priority: a location it
            // claims is not taken here.
            return message.Name == "PgfNumFormat" 
                && _autoNumberDefinitionContext.IsInsideCurrentParagraphUnit(message.Location)
                && !_paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location);
        }

        protected override void Handle(MifEntity message)
        {
            message.IsHandled = true;

            var paragraphContent = GetParagraphUnitContent();

            _entityWriter.WriteQuotedLeafTag(
                "PgfNumFormat",
                paragraphContent.EscapeForMif(true));

            _autoNumberDefinitionContext.GoToNextParagraph();
        }

        private string GetParagraphUnitContent()
        {
            var paragraph = _autoNumberDefinitionContext.GetParagraphContentToPublish(_outputProperties.Value);
            return _paragraphTextAndPlaceholderVisitor.CollectParagraphText(paragraph);
        }
    }
}
