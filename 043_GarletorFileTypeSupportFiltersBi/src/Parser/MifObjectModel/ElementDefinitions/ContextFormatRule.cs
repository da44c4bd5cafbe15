/*
 * Holds a rule's IfElseStatement list, which the constructor creates empty so callers can add to
 * it at once; the public setter still allows replacing it.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions
{
    internal class ContextFormatRule : IFormattingStatementRule, IMessage
    {
        public List<IfElseStatement> Statements { get; set; }

        public ContextFormatRule()
        {
            Statements = new List<IfElseStatement>();
        }
    }
}
