/*
 * Represents a cross-reference inside a paragraph line. It records the format name, the start and
 * end locations in the markup, the line content it encloses, an associated structured element and
 * a flag for external references.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class CrossReference : IParaLineContent, IMessage
    {
        public string Name { get; set; }
        public EntityLocation StartLocation { get; set; }
        public EntityLocation EndLocation { get; set; }
        public List<IParaLineContent> Content { get; }
        public Element Element { get; set; }
        public bool IsExternalReference { get; set; }

        public CrossReference()
        {
            Content = new List<IParaLineContent>();
        }
    }
}
