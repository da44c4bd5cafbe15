/*
 * One branch of formatting rules: its statement type plus an ordered rule list that starts empty.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions
{
	internal class IfElseStatement
	{
		public IfElseStatement()
		{ Contents = new List<IFormattingStatementRule>(); }

		public IfElseStatementType Type { get; set; }
		public List<IFormattingStatementRule> Contents { get; set; }
	}
}
