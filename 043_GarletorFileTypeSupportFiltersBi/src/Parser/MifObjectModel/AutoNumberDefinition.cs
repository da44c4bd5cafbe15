/*
 * Holds a paragraph autonumber format string together with the location in the markup where its
 * definition starts.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class AutoNumberDefinition : IMessage
    {
        public string Format { get; set; }
        public EntityLocation StartLocation { get; set; }
    }
}
