namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    using MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using MicrosoftOffice.Core.Routes;
    using Context;
    using Consumers.Parser.DrawingML;

    /// <summary>
    /// <seealso cref="T:Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.IRoute{Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity}" />
    /// </summary>
    internal class DiagramPointRoute : IRoute<Entity>
    {
        /// <summary>
        /// The docx parser context
        /// </summary>
        private readonly DocxParserContext  _docxParserContext;

        /// <summary>
        /// Each dgm:pt element that reaches this route goes to this consumer whole.
        /// </summary>
        private readonly DiagramPointConsumer _diagramPointConsumer;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramPointRoute"/> class.
        /// </summary>
        /// <param name="docxParserContext">The docx parser context.</param>
        public DiagramPointRoute(DocxParserContext docxParserContext,
                                 DiagramPointConsumer diagramPointConsumer)
        {
            _docxParserContext = docxParserContext;
            _diagramPointConsumer = diagramPointConsumer;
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
            // The entity is marked handled before Consume runs, the reverse of the order in
            // DiagramDataModelRoute.
            _docxParserContext.SetEntityHandled();

            _diagramPointConsumer.Consume(entity);
        }
    }
}
