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
    internal class DiagramShapePropertiesDispatchRoute : IRoute<Entity>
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
        /// The diagram shape properties dispatch configuration
        /// </summary>
        private readonly DiagramShapePropertiesDispatchConfiguration _diagramShapePropertiesDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramShapePropertiesDispatchRoute"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="activeDispatch">The active dispatch.</param>
        /// <param name="diagramShapePropertiesDispatchConfiguration">The diagram shape properties dispatch configuration.</param>
        public DiagramShapePropertiesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, DiagramShapePropertiesDispatchConfiguration diagramShapePropertiesDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramShapePropertiesDispatchConfiguration = diagramShapePropertiesDispatchConfiguration;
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
            return entity.Name == "dgm:spPr";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marked handled first, so the shape properties element is not also passed to a route
            // checked later.
            _context.SetEntityHandled();

            // Open and close events are forwarded unchanged, so the shape properties routes are
            // active only between them.
            _activeDispatch.Process(entity.EntityType, _diagramShapePropertiesDispatchConfiguration);
        }
    }
}
