/*
 * Formatting-rule entry, usable inside IfElseStatement.Contents, holding an affix kind, its text
 * and its input location.
 */
using System.Diagnostics;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions
{
	[DebuggerDisplay("ElementAffix(Type={Type}, location={Location}, value={Value})")]
	internal class ElementAffix : IFormattingStatementRule, RoutesInfrastructure.IMessage
	{
		public ElementAffixType Type { get; set; }
		public EntityLocation Location { get; set; }
		public string Value { get; set; }
	}
}
