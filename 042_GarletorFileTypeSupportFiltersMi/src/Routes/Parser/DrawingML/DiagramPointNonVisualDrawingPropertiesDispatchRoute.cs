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
    internal class DiagramPointNonVisualDrawingPropertiesDispatchRoute : IRoute<Entity>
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
        /// The diagram point non visual drawing properties dispatch configuration
        /// </summary>
        private readonly DiagramPointNonVisualDrawingPropertiesDispatchConfiguration
            _diagramPointNonVisualDrawingPropertiesDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramPointNonVisualDrawingPropertiesDispatchRoute"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="activeDispatch">The active dispatch.</param>
        /// <param name="diagramPointNonVisualDrawingPropertiesDispatchConfiguration">The diagram point non visual drawing properties dispatch configuration.</param>
        public DiagramPointNonVisualDrawingPropertiesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, DiagramPointNonVisualDrawingPropertiesDispatchConfiguration diagramPointNonVisualDrawingPropertiesDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramPointNonVisualDrawingPropertiesDispatchConfiguration = diagramPointNonVisualDrawingPropertiesDispatchConfiguration;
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
            return entity.Name == "dgm14:cNvPr";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marked handled first, so the properties element is not also passed to a route
            // checked later.
            _context.SetEntityHandled();

            // Open and close events both pass through, so this configuration's child routes stay
            // active only inside the element.
            _activeDispatch.Process(entity.EntityType, _diagramPointNonVisualDrawingPropertiesDispatchConfiguration);
        }
    }
}
