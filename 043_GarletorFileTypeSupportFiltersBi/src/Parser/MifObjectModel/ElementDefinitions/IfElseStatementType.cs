/*
 * Distinguishes the If, Else and ElseIf branches of an element definition statement.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions
{
	internal enum IfElseStatementType
	{
		If,
		Else,
		ElseIf
	}
}
