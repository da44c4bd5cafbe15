/*
 * Holds a named cross-reference format with its definition text and the location in the markup
 * where it was found.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class CrossReferenceFormat : IMessage
    {
        public string Name { get; set; }
        public EntityLocation Location { get; set; }
        public string Definition { get; set; }
    }
}
