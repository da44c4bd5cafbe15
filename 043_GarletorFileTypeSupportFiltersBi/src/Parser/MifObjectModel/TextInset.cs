/*
 * Marks the place in a paragraph line where a text inset begins, recording its start location in
 * the markup and its source file.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class TextInset : IParaLineContent, IMessage
    {
        public EntityLocation StartLocation { get; set; }
        public string TiSrcFile { get; set; }
    }
}
