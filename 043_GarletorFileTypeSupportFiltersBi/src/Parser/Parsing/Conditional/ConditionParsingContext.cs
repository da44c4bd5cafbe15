/*
 * Holds the condition and the boolean condition that are currently being built while condition
 * definitions are parsed.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional
{
    internal class ConditionParsingContext
    {
        public Condition ConditionInProgress { get; set; }
        public BoolCondition BoolConditionInProgress { get; set; }
    }
}
