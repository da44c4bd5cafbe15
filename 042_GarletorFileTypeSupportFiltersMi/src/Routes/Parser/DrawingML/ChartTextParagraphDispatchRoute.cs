namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    using MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using MicrosoftOffice.Core.Routes;
    using MicrosoftOffice.Core.Routes.DispatchConfiguration;
    using MicrosoftOffice.Core.Services;
    using Context;
    using Routes.DispatchConfiguration.DrawingML;

    /// <summary>
    /// <seealso cref="T:Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.IRoute{Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity}" />
    /// </summary>
    internal class ChartTextParagraphDispatchRoute : IRoute<Entity>
    {
        /// <summary>
        /// Marks each a:p element as handled before the markup reader offers it to any other route,
        /// then hands its open or close event to the active dispatch routes service with the chart
        /// text paragraph configuration.
        /// </summary>
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService                         _activeDispatchRoutesService;
        private readonly ChartTextParagraphDispatchConfiguration _dispatchConfiguration;

        public ChartTextParagraphDispatchRoute(DocxParserContext docxParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            ChartTextParagraphDispatchConfiguration dispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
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
            // Marked as handled first, so no other route that also matches a:p acts on this
            // entity.
            _docxParserContext.SetEntityHandled();

            // The entity type is passed through unchanged, so the same call serves both the open
            // and the close event of the paragraph. Each call is expected to swap the chart
            // paragraph child routes in or out in step.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
