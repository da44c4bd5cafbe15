/*
 * Writes explicit paragraph properties at the first text run of each paragraph inside a table cell
 * when the table is flagged hidden. It chooses right alignment with rtl on for a bidirectional
 * source language, and left alignment with rtl off otherwise. A per-paragraph flag in
 * TableWriterContext is reset on each paragraph start tag and set after the first run, which
 * limits this to one write per paragraph. TableRoute clears the hidden flag at the end of the
 * table.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table
{
    /// <summary>
    /// </summary>
    internal class TableTextRunRoute : IRoute<Entity>
    {
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly TableWriterContext _tableWriterContext;
        private readonly EntityScopeContext _scopeContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableTextRunRoute"/> class.
        /// </summary>
        /// <param name="powerPointWriterContext"></param>
        /// <param name="drawingTextWriterContext"></param>
        /// <param name="tableWriterContext"></param>
        /// <param name="scopeContext"></param>
        public TableTextRunRoute(PowerPointWriterContext powerPointWriterContext,
            DrawingTextWriterContext drawingTextWriterContext,
            TableWriterContext tableWriterContext,
            EntityScopeContext scopeContext)
        {
            _tableWriterContext = tableWriterContext;
            _drawingTextWriterContext = drawingTextWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
            _scopeContext = scopeContext;
        }

        /// <summary>
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool CanHandle(Entity entity)
        {
            // A paragraph start tag in a table cell is taken too, so each paragraph's first run is
            // checked again.
            if (IsParagraphStartTag(entity) && _scopeContext.HasSequenceInParents("txBody", "tc"))
            {
                return true;
            }

            // Anything other than a run start tag inside p, txBody, tc is ignored.
            if (!(IsInTableCellScope() && IsTextRunStartTag(entity)))
            {
                return false;
            }

            // For runs r1, r2 and r3 in one paragraph, only r1 reaches Handle; r2 and r3 stop here
            // because the flag is already true.
            if (_tableWriterContext.TableParagraphPropertiesWasUpdated)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// </summary>
        /// <param name="entity"></param>
        public void Handle(Entity entity)
        {
            if (IsParagraphStartTag(entity))
            {
                // A paragraph start tag only resets the flag and writes nothing.
                _tableWriterContext.TableParagraphPropertiesWasUpdated = false;
                return;
            }

            // Visible tables write nothing, but the flag below is still set, so their later runs
            // are skipped as well.
            if (_tableWriterContext.IsHiddenTable)
            {
                // The direction is chosen by the source language of the presentation context, not
                // by any language set on the run.
                if (LanguageCulture.IsBidiLanguage(_powerPointWriterContext.SourceLanguage))
                {
                    BuildAndWriteParagraphPprEmptyTagEntity("r", true);
                }
                else
                {
                    BuildAndWriteParagraphPprEmptyTagEntity("l", false);
                }
            }

            // Marked after the handled run, so later runs of the same paragraph get no second pPr.
            _tableWriterContext.TableParagraphPropertiesWasUpdated = true;
        }

        private static bool IsTextRunStartTag(Entity entity)
        {
            return entity.LocalNameIs("r") && entity.IsStartTag();
        }

        private static bool IsParagraphStartTag(Entity entity)
        {
            return entity.LocalNameIs("p") && entity.IsStartTag();
        }

        private void BuildAndWriteParagraphPprEmptyTagEntity(string alignmentType, bool rtlValue)
        {
            // The prefix comes from the writer's current namespace map, so the emitted pPr uses
            // whatever prefix the document binds to DrawingML.
            var prefix = _drawingTextWriterContext.MarkupWriter.XmlNamespaceMap.GetPrefixForDrawingMLNamespace();
            var paragraphPropertiesEntity = new EntityBuilder()
                .EmptyTag("pPr", prefix)
                .AddAttribute("algn", alignmentType)
                .AddNumericBooleanAttribute("rtl", rtlValue)
                .Build();
            // Written as serialized text to the same markup writer as the drawing text, at its
            // current position.
            _drawingTextWriterContext.MarkupWriter.Write(paragraphPropertiesEntity.ToString());
        }

        private bool IsInTableCellScope()
        {
            // Requires p, txBody and tc as the parent sequence, so a run outside a table cell's
            // text body never qualifies.
            var pathScope = new[] { "p", "txBody", "tc" };
            return _scopeContext.HasSequenceInParents(pathScope);
        }
    }
}
