/*
 * Describes one edge between diagram model points: source and destination ids with their orders, a
 * connection type and an optional sibling transition id. Only the model id is fixed at
 * construction.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.DrawingML
{
    public class DiagramConnection
    {
        public string ModelId { get; private set; }

        public string Type { get; set; }
        public string SourceId { get; set; }
        public string DestinationId { get; set; }
        public int SourceOrder { get; set; }
        public int DestinationOrder { get; set; }
        public string SiblingTransitionId { get; set; }

        public DiagramConnection(string modelId)
        {
            ModelId = modelId;
        }
    }
}
