using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
    /// <summary>
    /// A slide layout: the master it is built on and its placeholders, with those it inherits.
    /// </summary>
    internal class SlideLayoutTemplate : SlideTemplate
    {
        private readonly List<PlaceholderShapeData> _placeholderShapes = new List<PlaceholderShapeData>();

        public SlideLayoutTemplate(Relationship templateFileRelationship, SlideMasterTemplate masterTemplate, bool readContentRightToLeft)
            : base(templateFileRelationship, readContentRightToLeft)
        {
            MasterTemplate = masterTemplate;
        }

        public SlideMasterTemplate MasterTemplate { get; }

        /// <summary>
        /// A layout shape replaces the placeholder of the same type and index it inherited from
        /// its master.
        /// </summary>
        public void AddPlaceholderShapeData(PlaceholderShapeData placeholderShapeData)
        {
            _placeholderShapes.RemoveAll(shape => shape.Matches(placeholderShapeData.Type, placeholderShapeData.Index));
            _placeholderShapes.Add(placeholderShapeData);
        }

        /// <summary>
        /// The layout's placeholder of the type and index, or null when it has none.
        /// </summary>
        public PlaceholderShapeData GetExistingPlaceholderShapeData(PlaceholderShapeType type, uint index = 0)
        {
            return _placeholderShapes.FirstOrDefault(shape => shape.Matches(type, index));
        }
    }
}
