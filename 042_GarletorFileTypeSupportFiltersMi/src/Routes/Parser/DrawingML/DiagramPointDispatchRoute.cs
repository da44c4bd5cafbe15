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
    internal class DiagramPointDispatchRoute : IRoute<Entity>
    {
        /// <summary>
        /// The context
        /// </summary>
        private readonly DocxParserContext _context;

        /// <summary>
        /// The active dispatch
        /// </summary>
        private readonly ActiveDispatchRoutesService _activeDispatch;

        /// <summary>
        /// The diagram point dispatch configuration
        /// </summary>
        private readonly DiagramPointDispatchConfiguration _diagramPointDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramPointDispatchRoute"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="activeDispatch">The active dispatch.</param>
        /// <param name="diagramPointDispatchConfiguration">The diagram point dispatch configuration.</param>
        public DiagramPointDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, DiagramPointDispatchConfiguration diagramPointDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramPointDispatchConfiguration = diagramPointDispatchConfiguration;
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
            return entity.Name == "dgm:pt";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marked handled first, so the point element is not also passed to a route checked
            // later.
            _context.SetEntityHandled();

            // The open event switches in the routes for a point's children, and the matching close
            // event switches them out again.
            _activeDispatch.Process(entity.EntityType, _diagramPointDispatchConfiguration);
        }
    }
}
