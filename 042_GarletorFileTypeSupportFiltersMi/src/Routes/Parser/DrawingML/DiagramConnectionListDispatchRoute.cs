namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    using MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using MicrosoftOffice.Core.Routes;
    using MicrosoftOffice.Core.Routes.DispatchConfiguration;
    using MicrosoftOffice.Core.Services;
    using Context;
    using Routes.DispatchConfiguration.DrawingML;

    /// <summary>
    /// Diagram connection list element route
    /// </summary>
    /// <seealso cref="T:Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.IRoute{Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity}" />
    internal class DiagramConnectionListDispatchRoute : IRoute<Entity>
    {
        /// <summary>
        /// The docx parser context
        /// </summary>
        private readonly DocxParserContext _docxParserContext;

        /// <summary>
        /// The active dispatch
        /// </summary>
        private readonly ActiveDispatchRoutesService               _activeDispatch;

        /// <summary>
        /// The diagram connection list dispatch configuration
        /// </summary>
        private readonly DiagramConnectionListDispatchConfiguration _diagramConnectionListDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramConnectionListDispatchRoute"/> class.
        /// </summary>
        /// <param name="docxParserContext">The docx parser context.</param>
        /// <param name="activeDispatch">The active dispatch.</param>
        /// <param name="diagramConnectionListDispatchConfiguration">The diagram connection list dispatch configuration.</param>
        public DiagramConnectionListDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch, DiagramConnectionListDispatchConfiguration diagramConnectionListDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatch = activeDispatch;
            _diagramConnectionListDispatchConfiguration = diagramConnectionListDispatchConfiguration;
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
            return entity.Name == "dgm:cxnLst";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marking the entity handled first keeps other routes from acting on the list element
            // itself.
            _docxParserContext.SetEntityHandled();

            // Open and close events both pass through here, so the connection-list child routes
            // stay active only while inside the list.
            _activeDispatch.Process(entity.EntityType, _diagramConnectionListDispatchConfiguration);
        }
    }
}
