/*
 * Models the start of a structured element in a paragraph line, recording its tag, its start
 * location and its attributes. Each Attribute has a name and a list of values, and each value
 * keeps its own location, so one attribute can carry several located values.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class ElementBegin : IParaLineContent, IMessage
    {
        public ElementBegin()
        {
            Attributes = new List<Attribute>();
        }

        public string ETag { get; set; }
        public EntityLocation StartLocation { get; set; }

        public List<Attribute> Attributes { get; }
    }

    internal class Attribute : IMessage
    {
        public Attribute()
        {
            AttrValues = new List<AttributeValue>();
        }

        public string AttrName { get; set; }

        public List<AttributeValue> AttrValues { get; }
    }

    internal class AttributeValue
    {
        public string Content { get; set; }
        public EntityLocation Location { get; set; }
    }
}
