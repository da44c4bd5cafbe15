/*
 * A message that groups paragraphs under one condition name. It starts with the single paragraph
 * passed in, and more can be appended through the Paras list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing
{
    internal class ConditionalParas : IMessage
    {
        public ConditionalParas(string conditionalName, Para para)
        {
            ConditionalName = conditionalName;
            // The list is created per instance, so messages never share paragraphs.
            Paras = new List<Para>() { para };
        }
        public string ConditionalName { get; }
        public List<Para> Paras { get; }
    }
}
