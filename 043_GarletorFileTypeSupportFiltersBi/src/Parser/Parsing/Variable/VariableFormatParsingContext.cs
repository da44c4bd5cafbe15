/*
 * Carries the VariableFormat being parsed between routes; Reset clears it to null when parsing
 * ends.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Variable;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable
{
    internal class VariableFormatParsingContext
    {
        public VariableFormat VariableFormat { get; set; }
        
        public void Reset()
        {
            VariableFormat = null;
        }
    }
}
