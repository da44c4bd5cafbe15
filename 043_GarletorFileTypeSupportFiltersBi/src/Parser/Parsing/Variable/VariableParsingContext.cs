/*
 * Holds the variable currently being parsed so that routes such as VariableNameRoute can fill it
 * in.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable
{
    internal class VariableParsingContext
    {
        public MifObjectModel.Variable.Variable VariableInProgress { get; set; }

        /// <summary>
        /// Clears the current variable so later leaf tags cannot modify it.
        /// </summary>
        public void Reset()
        {
            VariableInProgress = null;
        }
    }
}
