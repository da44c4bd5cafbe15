/*
 * Carries the tag of an ended element and an EntityLocation in StartLocation, as an item of
 * paragraph line content.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class ElementEnd : IParaLineContent, IMessage
    {
        public string Tag { get; set; }

        public EntityLocation StartLocation { get; set; }
    }
}
