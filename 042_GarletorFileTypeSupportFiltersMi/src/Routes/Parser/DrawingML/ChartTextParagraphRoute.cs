/*
 * Handles "a:p" paragraph tags found in chart text. A start tag first calls the output service,
 * then saves formatting state, makes the paragraph the current container and tags it with the
 * chart's file path. An end tag undoes those steps in reverse order. Both tag kinds then pass the
 * tag type and the chart title type to the context information service.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    using MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using MicrosoftOffice.Core.Routes;
    using Services;
    using Context;
    using Context.DrawingML;

    /// <summary>
    /// <seealso cref="T:Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.IRoute{Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity}" />
    /// </summary>
    internal class ChartTextParagraphRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ChartsParserContext _chartsParserContext;
        private readonly ParagraphUnitOutputService _output;
        private readonly ContextInformationService      _contextInformationService;

        public ChartTextParagraphRoute(DocxParserContext             docxParserContext,
            ChartsParserContext           chartsParserContext,
            ParagraphUnitOutputService      output,
            ContextInformationService contextInformationService)
        {
            _docxParserContext = docxParserContext;
            _chartsParserContext = chartsParserContext;
            _output = output;
            _contextInformationService = contextInformationService;
        }

        /// <summary>
        /// Determines whether this instance can handle the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        ///   <c>true</c> if this instance can handle the specified entity; otherwise, <c>false</c>.
        /// </returns>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "a:p";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Runs before either branch, so it acts while the previous container is still current.
            _output.Output();

            if (entity.EntityType == EntityType.StartTag)
            {
                // Formatting is pushed before the container switch, and the end tag pops it only
                // after leaving the container, so the two stacks unwind in mirrored order.
                _docxParserContext.PushFormattingState();
                _docxParserContext.SetParagraphWithChildrenAsCurrentContainer();

                SetChartMetadata();
            }
            else if (entity.EntityType == EntityType.EndTag)
            {
                _docxParserContext.ExitCurrentContainer();
                _docxParserContext.PopFormattingState();
            }
            // Runs for every entity type, including ones that are neither start nor end tags, and
            // only after the container changes above.
            _contextInformationService.ProcessContextInformationForChartTitle(entity.EntityType, _chartsParserContext.ChartTitleType);
        }

        private void SetChartMetadata()
        {
            // Called only on start tags, after the paragraph has become the current container, so
            // the "ChartFile" entry is attached to this paragraph.
            _docxParserContext.AddMetaDataToParagraph("ChartFile", _chartsParserContext.ChartFileRelativePath);
        }
    }
}
