/*
 * A variable used in a paragraph line, with its name, its definition text and the location in the
 * markup where it was found.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Variable
{
    internal class Variable : IParaLineContent, IMessage
    {
        public string Name { get; set; }
        public string Definition { get; set; }
        public EntityLocation Location { get; set; }
    }
}
