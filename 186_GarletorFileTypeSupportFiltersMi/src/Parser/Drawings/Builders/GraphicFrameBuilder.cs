/*
 * Collects the parts of a graphic frame and turns them into a GraphicFrame illustration. Each With
 * method stores one payload (table, diagram, chart or embedded object), passes the matching
 * IllustrationType to OfType and returns the builder so calls can chain. While a table is being
 * read, AddTableEntity appends entities to the stored table. Build copies the shared fields
 * inherited from IllustrationBuilder plus all four payload fields, so any payload never set stays
 * null in the result.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.Builders
{
    internal class GraphicFrameBuilder : IllustrationBuilder
    {
        private Diagram _diagram;
        private Table _table;
        private Chart _chart;
        private EmbeddedObject _embeddedObject;

        public GraphicFrameBuilder WithTable(Table table)
        {
            _table = table;
            OfType(IllustrationType.Table);
            return this;
        }

        /// <summary>
        /// Needs WithTable to run first: before that _table is null, and the Add call throws a
        /// NullReferenceException.
        /// </summary>
        public void AddTableEntity(Entity entity)
        {
            _table.Entities.Add(entity);
        }

        public GraphicFrameBuilder WithDiagram(Diagram diagram)
        {
            _diagram = diagram;
            OfType(IllustrationType.Diagram);
            return this;
        }

        public GraphicFrameBuilder WithChart(Chart chart)
        {
            _chart = chart;
            OfType(IllustrationType.Chart);
            return this;
        }

        public GraphicFrameBuilder WithEmbeddedObject(EmbeddedObject embeddedObject)
        {
            _embeddedObject = embeddedObject;
            OfType(IllustrationType.EmbeddedObject);
            return this;
        }

        /// <summary>
        /// Calling more than one With method leaves several payload fields set, and Build copies
        /// each of them into the GraphicFrame.
        /// </summary>
        public override PowerPointIllustration Build()
        {
            return new GraphicFrame
            {
                Name = name,
                Type = type,
                Position = BuildPosition(),
                FontReference = BuildFontReference(),
                IsHidden = isHidden,
                AlternativeTextTitle = altTextTitle,
                AlternativeTextDescription = altTextDescription,
                AlternativeTextPosition = altTextPosition,
                HyperlinkOverIllustration = hyperlinkOverIllustration,
                HyperlinksInsideTextBody = hyperlinksInsideTextBody,
                Diagram = _diagram,
                Table = _table,
                Chart = _chart,
                EmbeddedObject = _embeddedObject
            };
        }
    }
}
