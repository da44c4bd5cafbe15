/*
 * Kinds of token the MIF reader distinguishes, including end of input.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader
{
	internal enum TokenType
	{
		TagStart,
		TagEnd,
		Word,
		Whitespace,
		Comment,
		EndOfInput
	}
}
