using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    /// <summary>
    /// Gathers the values of one diagram point while its element is being read. Values that are
    /// never set keep their defaults: null strings and 0 positions.
    /// </summary>
    internal class DiagramPointBuilder
    {
        private string _modelId;
        private int _nonVisualPropertiesEntityPosition;
        private string _alternativeTextTitle;
        private string _alternativeTextDescription;
        private int _hyperlinkEntityPosition;
        private IllustrationHyperlink _hyperlink;

        /// <summary>
        /// The same list instance is given to the built point, so entities added after Build also
        /// appear on that point.
        /// </summary>
        private readonly List<Entity> _storedTextBoxBodyEntities;

        public DiagramPointBuilder()
        {
            _storedTextBoxBodyEntities = new List<Entity>();
        }

        /// <summary>
        /// Sets the model id attribute to a diagram point
        /// </summary>
        /// <param name="modelId">The model id of the diagram point</param>
        /// <returns>DiagramPointBuilder</returns>
        public DiagramPointBuilder WithModelId(string modelId)
        {
            _modelId = modelId;
            return this;
        }

        /// <summary>
        /// Sets the position of the diagram point's non visual element
        /// </summary>
        /// <param name="entityPosition">The current entity position that is being processed: cNvPr</param>
        /// <returns>DiagramPointBuilder</returns>
        public DiagramPointBuilder WithNonVisualPropertiesEntityPosition(int entityPosition)
        {
            // Position 0 also means never set, so it cannot be told apart from a real position of
            // 0.
            _nonVisualPropertiesEntityPosition = entityPosition;
            return this;
        }

        /// <summary>
        /// Sets the value of alt text title meta tag
        /// </summary>
        /// <param name="altTextTitle">The title</param>
        /// <returns>DiagramPointBuilder</returns>
        public DiagramPointBuilder WithAlternativeTextTitle(string altTextTitle)
        {
            _alternativeTextTitle = altTextTitle;
            return this;
        }

        /// <summary>
        /// Sets the value of alt text description meta tag
        /// </summary>
        /// <param name="altTextDescription">The description</param>
        /// <returns>DiagramPointBuilder</returns>
        public DiagramPointBuilder WithAlternativeTextDescription(string altTextDescription)
        {
            _alternativeTextDescription = altTextDescription;
            return this;
        }

        /// <summary>
        /// Sets the required hyperlink attributes to a diagram point
        /// </summary>
        /// <param name="hyperlinkEntityPosition">The entity position of hyperlink tag that is being processed</param>
        /// <param name="hyperlink">The hyperlink instance</param>
        /// <returns>DiagramPointBuilder</returns>
        public DiagramPointBuilder WithHyperlink(int hyperlinkEntityPosition, IllustrationHyperlink hyperlink)
        {
            // Position and hyperlink are set together, so a point with no hyperlink keeps position
            // 0 and a null hyperlink.
            _hyperlinkEntityPosition = hyperlinkEntityPosition;
            _hyperlink = hyperlink;
            return this;
        }

        /// <summary>
        /// Adds a text body entity to diagram point
        /// </summary>
        /// <param name="entity">The corresponding markup entity</param>
        /// <returns>DiagramPointBuilder</returns>
        public DiagramPointBuilder AddTextBoxBodyEntity(Entity entity)
        {
            // Entities are kept in reading order, and duplicates are not filtered.
            _storedTextBoxBodyEntities.Add(entity);
            return this;
        }

        /// <summary>
        /// Creates a DiagramPoint instance with the logged required attributes
        /// </summary>
        /// <returns>DiagramPoint</returns>
        public DiagramPoint Build()
        {
            // Builds a point with whatever has been set so far. Nothing is validated, so ModelId
            // may be null.
            return new DiagramPoint
            {
                ModelId = _modelId,
                NonVisualPropertiesEntityPosition = _nonVisualPropertiesEntityPosition,
                AlternativeTextTitle = _alternativeTextTitle,
                AlternativeTextDescription = _alternativeTextDescription,
                HyperlinkEntityPosition = _hyperlinkEntityPosition,
                Hyperlink = _hyperlink,
                TextBodyEntities = _storedTextBoxBodyEntities
            };
        }
    }
}
