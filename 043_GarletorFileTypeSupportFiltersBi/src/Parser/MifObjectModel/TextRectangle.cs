/*
 * A positioned text rectangle with its id, the id of the next rectangle and a Processed flag.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class TextRectangle : IGraphicObject, IMessage
    {
        public string Id { get; set; }
        public string NextRectId { get; set; }
        public double TopOffset { get; set; }
        public double LeftOffset { get; set; }
        public bool Processed { get; set; }
    }
}
