/*
 * Font underlining styles, with FNoUnderlining as the zero default.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font
{
	internal enum FUnderlining
	{
		FNoUnderlining,
		FSingle,
		FDouble,
		FNumeric
	}
}
