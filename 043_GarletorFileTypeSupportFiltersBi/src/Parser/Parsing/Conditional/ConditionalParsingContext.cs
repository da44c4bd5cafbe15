/*
 * Holds the Conditional open between its start and end tags, and the most recently started one;
 * the second stays set after an end tag clears the first.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional
{
    internal class ConditionalParsingContext
    {
       public Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional.Conditional ConditionalInProgress { get; set; }

        public Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional.Conditional LastConditional { get; set; }
    }
}
