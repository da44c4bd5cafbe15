/*
 * Models a structured element by its ETag and a list of Attribute items; the constructor creates
 * the list once, and it cannot be replaced, only changed in place.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions
{
    internal class Element : IMessage
    {
        public List<Attribute> Attributes { get; }

        public string ETag { get; set; }

        public Element()
        {
            Attributes = new List<Attribute>();
        }
    }
}
