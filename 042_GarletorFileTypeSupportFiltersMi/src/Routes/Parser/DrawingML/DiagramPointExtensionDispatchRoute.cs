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
    internal class DiagramPointExtensionDispatchRoute : IRoute<Entity>
    {
        /// <summary>
        /// The docx parser context
        /// </summary>
        private readonly DocxParserContext _docxParserContext;

        /// <summary>
        /// The active dispatch routes service
        /// </summary>
        private readonly ActiveDispatchRoutesService              _activeDispatchRoutesService;

        /// <summary>
        /// The diagram point extension dispatch configuration
        /// </summary>
        private readonly DiagramPointExtensionDispatchConfiguration _diagramPointExtensionDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramPointExtensionDispatchRoute"/> class.
        /// </summary>
        /// <param name="docxParserContext">The docx parser context.</param>
        /// <param name="activeDispatchRoutesService">The active dispatch routes service.</param>
        /// <param name="diagramPointExtensionDispatchConfiguration">The diagram point extension dispatch configuration.</param>
        public DiagramPointExtensionDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, DiagramPointExtensionDispatchConfiguration diagramPointExtensionDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _diagramPointExtensionDispatchConfiguration = diagramPointExtensionDispatchConfiguration;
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
            return entity.Name == "a:ext";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marking the entity handled first keeps other routes that also match a:ext from
            // acting on it.
            _docxParserContext.SetEntityHandled();

            // Open and close events are forwarded unchanged, so the extension child routes stay
            // active only between them.
            _activeDispatchRoutesService.Process(entity.EntityType, _diagramPointExtensionDispatchConfiguration);
        }
    }
}
