/*
 * Holds one diagram connection as plain settable values: its type, source and destination ids with
 * their orders, and a sibling transition id.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML
{
    public class DiagramConnection
    {
        /// <summary>
        /// Private, and assigned only by the constructor.
        /// </summary>
        private string ModelId { get; set; }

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
