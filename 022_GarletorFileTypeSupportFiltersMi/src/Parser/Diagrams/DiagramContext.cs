/*
 * Keeps the mutable state of the diagram being parsed: the points and connections collected so
 * far, a builder for the point in progress, the data model path, the current relationships and the
 * namespace map. Calls must follow document order: PrepareNewDiagram first; then, for each point,
 * PrepareNewDiagramPoint, any Set or Store calls, and BuildDiagramPoint; connections are added
 * once their end points exist; BuildDiagram comes last. Until PrepareNewDiagram or
 * PrepareNewDiagramPoint has run, the lists or the builder are null.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DiagramContext
    {
        private List<DiagramPoint> _diagramPoints;
        private List<DiagramPointConnection> _diagramPointConnections;

        private DiagramPointBuilder _diagramPointBuilder;

        public string DataModelFilePath { get; set; }
        public Relationships CurrentDiagramRelationships { get; set; }
        public XmlNamespaceMap XmlNamespaceMap { get; set; }

        public void PrepareNewDiagram()
        {
            // Each call starts a diagram with no points or connections.
            _diagramPoints = new List<DiagramPoint>();
            _diagramPointConnections = new List<DiagramPointConnection>();
        }

        public void PrepareNewDiagramPoint()
        {
            // A new builder is created per point, so values set for one point never leak into the
            // next.
            _diagramPointBuilder = new DiagramPointBuilder();
        }

        public void SetDiagramPointModelId(string modelId)
        {
            _diagramPointBuilder.WithModelId(modelId);
        }

        public void SetDiagramPointNonVisualPropertiesEntityPosition(int entityPosition)
        {
            _diagramPointBuilder.WithNonVisualPropertiesEntityPosition(entityPosition);
        }

        public void SetDiagramPointAlternativeTextTitle(string alternativeTextTitle)
        {
            _diagramPointBuilder.WithAlternativeTextTitle(alternativeTextTitle);
        }

        public void SetDiagramPointAlternativeTextDescription(string alternativeTextDescription)
        {
            _diagramPointBuilder.WithAlternativeTextDescription(alternativeTextDescription);
        }

        public void SetDiagramPointHyperlink(int hyperlinkEntityPosition, IllustrationHyperlink hyperlink)
        {
            _diagramPointBuilder.WithHyperlink(hyperlinkEntityPosition, hyperlink);
        }

        public void StoreDiagramPointTextBodyEntity(Entity entity)
        {
            _diagramPointBuilder.AddTextBoxBodyEntity(entity);
        }

        public void AddDiagramPointConnection(string type, string sourceModelId, string destinationModelId)
        {
            // Both ends are looked up by ModelId among the points built so far. An id not yet
            // built gives null, and with duplicate ids the first point added wins.
            var source = _diagramPoints.FirstOrDefault(p => p.ModelId == sourceModelId);
            var destination = _diagramPoints.FirstOrDefault(p => p.ModelId == destinationModelId);
            var diagramPointConnection = new DiagramPointConnection(type, source, destination);
            _diagramPointConnections.Add(diagramPointConnection);
        }

        public DiagramPoint GetSourceOfPresentation(string presentationModelId)
        {
            // Returns the source of the first presOf or presParOf connection whose destination has
            // this model id, or null when none matches. For example, a presOf connection from
            // point "1" to point "5" makes GetSourceOfPresentation("5") return point "1".
            return _diagramPointConnections
                .Where(c => c.Type == @"presOf" || c.Type == @"presParOf")
                .Where(c => c.Destination.ModelId == presentationModelId)
                .Select(c => c.Source)
                .FirstOrDefault();
        }

        public void BuildDiagramPoint()
        {
            var diagramPoint = _diagramPointBuilder.Build();
            _diagramPoints.Add(diagramPoint);
        }

        public Diagram BuildDiagram()
        {
            // The file name drops the folder part of DataModelFilePath; for example,
            // "xl/diagrams/data1.xml" gives "data1.xml".
            return new Diagram
            {
                DataModelFileName = Path.GetFileName(DataModelFilePath),
                Points = _diagramPoints
            };
        }
    }
}
