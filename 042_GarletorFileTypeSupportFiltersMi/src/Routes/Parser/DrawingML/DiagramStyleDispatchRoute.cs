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
    internal class DiagramStyleDispatchRoute : IRoute<Entity>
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
        /// The diagram style dispatch configuration
        /// </summary>
        private readonly DiagramStyleDispatchConfiguration _diagramStyleDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramStyleDispatchRoute"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="activeDispatch">The active dispatch.</param>
        /// <param name="diagramStyleDispatchConfiguration">The diagram style dispatch configuration.</param>
        public DiagramStyleDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, DiagramStyleDispatchConfiguration diagramStyleDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramStyleDispatchConfiguration = diagramStyleDispatchConfiguration;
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
            return entity.Name == "dgm:style";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marking the entity handled first keeps other routes from acting on the style
            // element.
            _context.SetEntityHandled();

            // The entity type decides whether the style child routes are switched in, on open, or
            // out, on close.
            _activeDispatch.Process(entity.EntityType, _diagramStyleDispatchConfiguration);
        }
    }
}
