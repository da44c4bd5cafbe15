/*
 * Marks the place in a paragraph line where an anchored frame appears, referring to the frame only
 * by its id.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class AFrame : IParaLineContent, IMessage
    {
        public string Id { get; }

        public AFrame(string id)
        {
            Id = id;
        }
    }
}
