/*
 * Matches diagram point hyperlink elements with the paragraph units that carry their position. For
 * each hlinkClick tag that is not a closing tag, it selects the current file's hyperlink paragraph
 * units whose stored entity position equals the tag's position. It then passes the tag and those
 * units to the illustration hyperlink writer service.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Diagrams
{
    internal class DiagramPointHyperlinkRoute : IRoute<Entity>
    {
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly IllustrationHyperlinkWriterService _illustrationHyperlinkWriterService;

        public DiagramPointHyperlinkRoute(DrawingWriterContext drawingWriterContext, IllustrationHyperlinkWriterService illustrationHyperlinkWriterService)
        {
            _drawingWriterContext = drawingWriterContext;
            _illustrationHyperlinkWriterService = illustrationHyperlinkWriterService;
        }

        /// <summary>
        /// Both opening and self-closing hlinkClick tags qualify; only end tags are rejected.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("hlinkClick") || entity.IsEndTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // The filter is a deferred Where, so it runs when the service enumerates it; if
            // nothing matches, the service receives an empty sequence.
            IEnumerable<IParagraphUnit> hyperlinkParagraphUnitsForCurrentFile =
                _drawingWriterContext.GetHyperlinkParagraphUnitsForCurrentFile()
                    .Where(pu => IsHyperlinkParagraphUnitForEntity(pu, entity.Position));
            _illustrationHyperlinkWriterService.WriteHyperlinkEntity(entity, hyperlinkParagraphUnitsForCurrentFile);
        }

        /// <summary>
        /// Units lacking the hyperlink position metadata never match. For a tag at position 42,
        /// only units whose metadata holds 42 are kept.
        /// </summary>
        private static bool IsHyperlinkParagraphUnitForEntity(IParagraphUnit paragraphUnit, int entityPosition)
        {
            if (!paragraphUnit.DefaultContextContainsMetadata(DiagramConstants.DiagramPointHyperlinkEntityPositionMetaKey))
            {
                return false;
            }
            int hyperlinkEntityPosition = paragraphUnit.GetIntValueForDefaultContextMetaData(DiagramConstants.DiagramPointHyperlinkEntityPositionMetaKey);
            return hyperlinkEntityPosition == entityPosition;
        }
    }
}
