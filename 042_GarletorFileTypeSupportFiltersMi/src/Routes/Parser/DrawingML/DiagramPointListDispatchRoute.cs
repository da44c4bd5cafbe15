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
    internal class DiagramPointListDispatchRoute : IRoute<Entity>
    {
        /// <summary>
        /// The context
        /// </summary>
        private readonly DocxParserContext _context;

        /// <summary>
        /// The active dispatch
        /// </summary>
        private readonly ActiveDispatchRoutesService               _activeDispatch;

        /// <summary>
        /// The diagram point list dispatch configuration
        /// </summary>
        private readonly DiagramPointListDispatchConfiguration _diagramPointListDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramPointListDispatchRoute"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="activeDispatch">The active dispatch.</param>
        /// <param name="diagramPointListDispatchConfiguration">The diagram point list dispatch configuration.</param>
        public DiagramPointListDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, DiagramPointListDispatchConfiguration diagramPointListDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramPointListDispatchConfiguration = diagramPointListDispatchConfiguration;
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
            return entity.Name == "dgm:ptLst";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marking the entity handled first keeps other routes from acting on the list element.
            _context.SetEntityHandled();

            // Forwarding both open and close events keeps the point routes limited to the inside
            // of the list.
            _activeDispatch.Process(entity.EntityType, _diagramPointListDispatchConfiguration);
        }
    }
}
