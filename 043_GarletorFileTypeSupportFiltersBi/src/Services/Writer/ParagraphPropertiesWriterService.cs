/*
 * Writes back the MIF entities collected for the current paragraph unit, up to its first ParaLine,
 * so the paragraph's properties and format stay as they were except for auto-number text. A
 * PgfNumFormat inside the current unit is replaced by the text of the next auto-number paragraph.
 * That text is collected with placeholders' text equivalents and escaped for MIF, and the
 * auto-number context then advances. Every other entity is written as it is, while the collection
 * depth and whether a Pgf is open are tracked.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
    using System;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;

    internal class ParagraphPropertiesWriterService
    {
        private readonly EntityWriter _entityWriter;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly AutoNumberDefinitionContext _autoNumberDefinitionContext;
        /// <summary>
        /// Lazy, so the output file properties are read only when a PgfNumFormat is rewritten.
        /// </summary>
        private readonly Lazy<Framework.NativeApi.INativeOutputFileProperties> _outputProperties;
        private readonly ParagraphTextAndPlaceholderVisitor _paragraphTextAndPlaceholderVisitor;

        public ParagraphPropertiesWriterService(EntityWriter entityWriter, 
            ParagraphUnitContext paragraphUnitContext,
            AutoNumberDefinitionContext autoNumberDefinitionContext,
            Lazy<Framework.NativeApi.INativeOutputFileProperties> outputProperties, 
            ParagraphTextAndPlaceholderVisitor paragraphTextAndPlaceholderVisitor)
        {
            _entityWriter = entityWriter;
            _paragraphUnitContext = paragraphUnitContext;
            _autoNumberDefinitionContext = autoNumberDefinitionContext;
            _outputProperties = outputProperties;
            _paragraphTextAndPlaceholderVisitor = paragraphTextAndPlaceholderVisitor;
        }

        public void WriteParagraphPropertiesAndFormat()
        {
            var entities = _paragraphUnitContext.CollectedEntities;
            // Both trackers are local to each call and start at zero and false.
            var openedCollections = 0;
            var isInsidePgf = false;

            foreach (var entity in entities)
            {
                if (entity.Name == "ParaLine")
                {
                    // everything past this needs to be suppressed, since it's either textual content or Hypertext marker
                    return;
                }

                ProcessEntity(entity, ref openedCollections, ref isInsidePgf);
            }
        }

        private void ProcessEntity(MifEntity entity, ref int openedCollections, ref bool isInsidePgf)
        {
            // A PgfNumFormat outside the current paragraph unit falls through and is written
            // unchanged.
            if (entity.Name == "PgfNumFormat" &&
                _autoNumberDefinitionContext.IsInsideCurrentParagraphUnit(entity.Location))
            {
                var paragraphContent = _autoNumberDefinitionContext.GetParagraphContentToPublish(_outputProperties.Value);
                var fmatText = _paragraphTextAndPlaceholderVisitor.CollectParagraphText(paragraphContent);

                // The rebuilt quoted leaf takes the place of the collected entity, which is not
                // written.
                _entityWriter.WriteQuotedLeafTag(entity.Name,
                    fmatText.EscapeForMif(true));
                // The context advances after writing, so each matching PgfNumFormat uses up
                // exactly one auto-number paragraph.
                _autoNumberDefinitionContext.GoToNextParagraph();

                return;
            }

            // The depth rises before a start tag is written and falls after an end tag is written,
            // so both tags see the same depth.
            if (entity.Type == EntityType.CollectionStartTag)
            {
                openedCollections++;

                if (entity.Name == "Pgf")
                {
                    isInsidePgf = true;
                }
            }

            _entityWriter.WriteEntity(entity);

            if (entity.Type == EntityType.CollectionEndTag)
            {
                // For example, a Pgf opened at depth 0 raises the depth to 1. Its end tag sees 1
                // and clears the flag, then the depth returns to 0. A nested collection closing at
                // depth 2 leaves the flag set.
                if (isInsidePgf && openedCollections == 1)
                {
                    isInsidePgf = false;
                }

                openedCollections--;
            }
        }
    }
}
