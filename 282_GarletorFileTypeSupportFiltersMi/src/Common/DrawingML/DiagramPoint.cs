/*
 * Identifies a diagram point by the pair of diagram id and model id, both fixed at construction.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.DrawingML
{
    internal class DiagramPoint
    {
        public string DiagramId { get; private set;  }

        public string ModelId { get; private set; }

        public DiagramPoint(string diagramId, string modelId)
        {
            DiagramId = diagramId;
            ModelId = modelId;
        }
    }
}
