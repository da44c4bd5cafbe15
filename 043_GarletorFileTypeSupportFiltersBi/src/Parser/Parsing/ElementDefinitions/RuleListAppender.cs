/*
 * Delegate signature for appending one IFormattingStatementRule; it returns nothing.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
	internal delegate void RuleListAppender(IFormattingStatementRule rule);
}
