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
    internal class DiagramDataModelDispatchRoute : IRoute<Entity>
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
        /// The diagram data model dispatch configuration
        /// </summary>
        private readonly DiagramDataModelDispatchConfiguration _diagramDataModelDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramDataModelDispatchRoute"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="activeDispatch">The active dispatch.</param>
        /// <param name="diagramDataModelDispatchConfiguration">The diagram data model dispatch configuration.</param>
        public DiagramDataModelDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, DiagramDataModelDispatchConfiguration diagramDataModelDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramDataModelDispatchConfiguration = diagramDataModelDispatchConfiguration;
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
            return entity.Name == "dgm:dataModel";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marked handled first, so routes checked later do not also take the data model
            // element.
            _context.SetEntityHandled();

            // Passing the entity type through lets the open event bring in the data model child
            // routes and the close event remove them.
            _activeDispatch.Process(entity.EntityType, _diagramDataModelDispatchConfiguration);
        }
    }
}
