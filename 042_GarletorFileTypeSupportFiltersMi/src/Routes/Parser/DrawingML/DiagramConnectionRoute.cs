namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    using MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using MicrosoftOffice.Core.Routes;
    using Context;
    using Consumers.Parser.DrawingML;

    /// <summary>
    /// <seealso cref="T:Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.IRoute{Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity}" />
    /// </summary>
    internal class DiagramConnectionRoute : IRoute<Entity>
    {
        /// <summary>
        /// The docx parser context
        /// </summary>
        private readonly DocxParserContext             _docxParserContext;

        /// <summary>
        /// Each dgm:cxn element goes to this consumer whole; the route does no parsing of its own.
        /// </summary>
        private readonly DiagramConnectionConsumer _diagramConnectionConsumer;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramConnectionRoute"/> class.
        /// </summary>
        /// <param name="docxParserContext">The docx parser context.</param>
        public DiagramConnectionRoute(DocxParserContext docxParserContext,
                                      DiagramConnectionConsumer diagramConnectionConsumer)
        {
            _docxParserContext = docxParserContext;
            _diagramConnectionConsumer = diagramConnectionConsumer;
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
            return entity.Name == "dgm:cxn";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // The entity is marked handled before the consumer runs, so it counts as handled even
            // if the consumer throws.
            _docxParserContext.SetEntityHandled();

            _diagramConnectionConsumer.Consume(entity);
        }
    }
}
